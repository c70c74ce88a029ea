// Stand-in for Teigha.Runtime (the CAD drawing engine's runtime: services, module loader,
// property dictionaries, variants, file streams). The engine is not rebuilt: modules are
// plain objects and loading one records its name.
using System;
using System.Collections.Generic;
using System.IO;

namespace Teigha.Runtime
{
    /// <summary>Base of the engine's wrapped objects.</summary>
    public class RxObject : IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (!IsDisposed)
            {
                IsDisposed = true;
                DeleteUnmanagedObject();
            }
        }

        protected virtual void DeleteUnmanagedObject() { }
    }

    /// <summary>The engine's runtime services for the process; one is alive at a time.</summary>
    public class Services : RxObject
    {
        public Services()
        {
            Active = this;
        }

        internal static Services Active { get; private set; }

        protected override void DeleteUnmanagedObject()
        {
            if (Active == this)
            {
                Active = null;
            }
            SystemObjects.DynamicLinker.Clear();
        }
    }

    public static class SystemObjects
    {
        private static readonly DynamicLinker _linker = new DynamicLinker();
        public static DynamicLinker DynamicLinker { get { return _linker; } }
    }

    /// <summary>Loads engine applications and modules by name.</summary>
    public class DynamicLinker
    {
        private readonly List<string> _loaded = new List<string>();

        public IList<string> LoadedApps { get { return _loaded.AsReadOnly(); } }

        public void LoadApp(string appName, bool loadInRuntime, bool useRegistry)
        {
            if (!_loaded.Contains(appName))
            {
                _loaded.Add(appName);
            }
        }

        /// <summary>Graphics system modules (*.txv) give a GsModule; other names a plain module.</summary>
        public RxObject LoadModule(string moduleName, bool silent, bool useRegistry)
        {
            LoadApp(moduleName, silent, useRegistry);
            if (moduleName.EndsWith(".txv", StringComparison.OrdinalIgnoreCase))
            {
                return new GraphicsSystem.GsModule(moduleName);
            }
            return new RxObject();
        }

        internal void Clear() { _loaded.Clear(); }
    }

    public class RxVariant
    {
        public RxVariant(int value) { Value = value; }
        public RxVariant(bool value) { Value = value; }
        public RxVariant(string value) { Value = value; }
        public object Value { get; private set; }
    }

    /// <summary>Named property set of an engine object (a device's properties).</summary>
    public class Dictionary : RxObject
    {
        private readonly Dictionary<string, RxVariant> _items = new Dictionary<string, RxVariant>();

        internal Dictionary(IEnumerable<string> keys)
        {
            foreach (string k in keys) _items[k] = null;
        }

        public bool Contains(string key) { return _items.ContainsKey(key); }

        public void AtPut(string key, RxVariant value)
        {
            if (!_items.ContainsKey(key))
            {
                throw new InvalidOperationException("Property '" + key + "' does not exist.");
            }
            _items[key] = value;
        }

        public RxVariant this[string key] { get { return _items[key]; } }
    }

    /// <summary>A file opened for reading by the engine.</summary>
    public class FileStreamBuf : RxObject
    {
        public FileStreamBuf(string fileName)
        {
            FileName = fileName;
            Stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        public string FileName { get; private set; }
        internal Stream Stream { get; private set; }

        protected override void DeleteUnmanagedObject() { Stream.Dispose(); }
    }
}
