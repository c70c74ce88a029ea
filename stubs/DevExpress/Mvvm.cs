// Stand-in for the DevExpress MVVM framework (DevExpress.Mvvm): the POCO view model factory that
// 026_ResourceManagement's view models are made with.
using System;
using System.Linq.Expressions;

namespace DevExpress.Mvvm.POCO
{
    /// <summary>
    /// Makes a view model from the constructor call it is given. The view models raise their own
    /// PropertyChanged, so the instance that call makes is handed back as it is.
    /// </summary>
    public static class ViewModelSource
    {
        public static T Create<T>(Expression<Func<T>> constructorExpression) where T : class
        {
            return constructorExpression.Compile()();
        }
    }
}
