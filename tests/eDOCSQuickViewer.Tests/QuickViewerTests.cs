using System;
using eDOCSQuickViewer;
using Xunit;

public class QuickViewerTests
{
	// No eDOCS control is registered here: the failure to reach it comes back as a plain Exception.
	[Fact]
	public void MissingPickerComesBackAsPlainException()
	{
		Exception ex = Assert.ThrowsAny<Exception>(() => new QuickViewer().ShowQuickViewer());
		Assert.Equal(typeof(Exception), ex.GetType());
		Assert.False(string.IsNullOrEmpty(ex.Message));
	}
}
