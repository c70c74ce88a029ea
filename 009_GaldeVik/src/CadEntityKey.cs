using System;

namespace GaldeVik
{
    /// <summary>
    /// Key of a CAD entity: its handle in a drawing and the drawing's file id (fsdraw_id). A
    /// legacy key read from XData carries the application name and the key text instead.
    /// </summary>
    public class CadEntityKey
    {
        public CadEntityKey(string handle)
            : this(handle, null)
        {
        }

        public CadEntityKey(string handle, string fileId)
            : this(handle, fileId, null, null)
        {
        }

        public CadEntityKey(string handle, string fileId, string appName, string key)
        {
            Handle = handle;
            FileId = fileId;
            AppName = appName;
            Key = key;
        }

        /// <summary>Entity handle as hex string.</summary>
        public string Handle { get; private set; }

        /// <summary>fsdraw_id of the drawing.</summary>
        public string FileId { get; private set; }

        /// <summary>XData application name of a legacy key.</summary>
        public string AppName { get; private set; }

        /// <summary>Legacy key text, the XData strings after "Key" joined with '-'.</summary>
        public string Key { get; private set; }

        public override string ToString()
        {
            if (Key != null)
            {
                return AppName != null ? AppName + ":" + Key : Key;
            }
            return Handle;
        }
    }
}
