namespace SeldaNex.GARDETOControls
{
    /// <summary>
    /// A dropped file, mail or attachment: its name and its whole content.
    /// </summary>
    public delegate void DroppedByteArrayAvailableHandler(object sender, string filename, byte[] content);
}
