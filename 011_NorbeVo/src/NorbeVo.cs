namespace NorbeVo
{
	/// <summary>
	/// the viewer component's objects the IFC documents create
	/// </summary>
	public static class NorbeVo
	{
		/// <summary>
		/// new arguments for StepModel.LoadModel; the caller fills in the paths
		/// </summary>
		public static DravaVo.StepModelArgs ModelArgs()
		{
			return new DravaVo.StepModelArgs();
		}
	}
}
