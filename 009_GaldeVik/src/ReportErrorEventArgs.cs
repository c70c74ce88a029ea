/*
 * Event data carrying the exception for an error report, set once through the constructor.
 */
using System;

using Teigha.DatabaseServices;
using Teigha.ApplicationServices;
using Teigha.Runtime;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;

namespace GaldeVik
{
	public class ReportErrorEventArgs : EventArgs
	{
		public ReportErrorEventArgs( Exception exception )
		{
			Exception = exception;
		}

		public Exception Exception
		{
			get;
			private set;
		}
	}
}
