/*
 * Loads and stores images by id: GetData is the one read path behind every getter, and InsertImage
 * is the one write path behind SaveImageToDB. When nothing is read, GetData returns null with a
 * message other than "OK". The getters then hand out the default picture, and SaveImageToFile
 * writes nothing. Saving builds the thumbnail before it takes an id, so data that cannot be
 * decoded fails before the IMAGE sequence moves on.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using JTDBConn;
using JTDBLob;

namespace NordeNia
{
    /// <summary>
    /// Images in the database: the original in IMAGE_ORG and a JPEG thumbnail, 100 pixels on its
    /// longer side, in IMAGE_THB, both under the id from the IMAGE sequence. With the image path
    /// setting (cStartData.ImageFilePathInDB) the original lies as a file in ImageDBPath as
    /// id + extension instead.
    /// </summary>
    public class cImages
    {
        /// <summary>
        /// Length of the thumbnail's longer side in pixels. MakeThumbnail scales the shorter side
        /// by the same ratio.
        /// </summary>
        const int ThumbnailSize = 100;

        static byte[] GetData(cDBConn conn, string s_imageid, string s_table, out string s_message)
        {
            MemoryStream ms = null;
            // Only originals can come from a file; thumbnails are always read from the IMAGE_THB
            // blob. File mode needs ImageInDB off and ImageFilePathInDB on.
            bool b_file = s_table == "IMAGE_ORG" && !cStartData.ImageInDB && cStartData.ImageFilePathInDB;
            s_message = "OK";
            if (b_file)
            {
                // Only the extension of the stored filename is used. The file is named by the
                // numeric id, so id 42 with filename pump.png reads ImageDBPath + "42.png", and
                // ImageDBPath must end with a separator. Convert.ToInt32 throws on an id that is
                // not numeric.
                string s_filename = HelpClasses.GetDBText(conn, "select filename from image_org where image = " + Convert.ToInt32(s_imageid)).ToString();
                string s_file = cLobEvents.ImageDBPath + Convert.ToInt32(s_imageid) + Path.GetExtension(s_filename);
                if (File.Exists(s_file))
                    return File.ReadAllBytes(s_file);
                // A missing file gives "NotFound" and null; the blob is not tried instead.
                s_message = "NotFound";
                return null;
            }
            // GetBlobAsMS fills ms through the ref argument. ms is read only when the message is
            // "OK", because it starts as null.
            s_message = cLobEvents.GetBlobAsMS(conn, true, false, ref ms, s_imageid, s_table, "data");
            return s_message == "OK" ? ms.ToArray() : null;
        }

        static Image ToImage(byte[] data)
        {
            // Null data, from a missing file or a failed blob read, gives the default picture
            // instead of an exception.
            if (data == null)
                return HelpClasses.DefaultImageI();
            // The stream stays open, since GDI+ needs the stream of an Image from FromStream for
            // as long as that Image lives.
            return Image.FromStream(new MemoryStream(data));
        }

        /// <summary>
        /// The thumbnail as stored; the default picture when the image has none.
        /// </summary>
        public static byte[] GetThumbnailToByte(cDBConn conn, string s_imageid, out string s_message)
        {
            byte[] data = GetData(conn, s_imageid, "IMAGE_THB", out s_message);
            return data ?? HelpClasses.DefaultImage();
        }

        public static Image GetThbFromDB(cDBConn conn, string s_imageid)
        {
            string s_message;
            return ToImage(GetData(conn, s_imageid, "IMAGE_THB", out s_message));
        }

        public static Image GetThbForListFromDB(cDBConn conn, string s_imageid)
        {
            // Returns the same thumbnail as GetThbFromDB.
            return GetThbFromDB(conn, s_imageid);
        }

        public static Image GetImageFromDB(cDBConn conn, string s_imageid)
        {
            string s_message;
            return ToImage(GetData(conn, s_imageid, "IMAGE_ORG", out s_message));
        }

        /// <summary>
        /// Writes the original image to the file s_filename.
        /// </summary>
        public static string SaveImageToFile(cDBConn conn, string s_imageid, ref string s_filename)
        {
            try
            {
                string s_message;
                byte[] data = GetData(conn, s_imageid, "IMAGE_ORG", out s_message);
                // With no data the target file is left untouched, and the message from GetData
                // ("NotFound" or the blob message) is returned.
                if (data != null)
                    File.WriteAllBytes(s_filename, data);
                return s_message;
            }
            catch (Exception e)
            {
                // I/O errors, such as a path that cannot be written, come back as message text
                // rather than as an exception.
                return e.Message;
            }
        }

        public static string SaveImageToDB(cDBConn conn, ref int i_imageid, string s_filename)
        {
            try
            {
                // The whole file is read before anything is stored, and s_filename also supplies
                // the stored name and extension.
                return SaveImageToDB(conn, ref i_imageid, s_filename, File.ReadAllBytes(s_filename));
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Saves the image data (read from s_filename, whose name is kept) under a new id,
        /// returned in i_imageid, with its thumbnail.
        /// </summary>
        public static string SaveImageToDB(cDBConn conn, ref int i_imageid, string s_filename, byte[] data)
        {
            try
            {
                // The thumbnail is made first, so undecodable data throws here before a sequence
                // id is used or any file or row is written.
                byte[] thb = MakeThumbnail(data);
                // i_imageid gets the new id through ref even if a later step fails, so a caller
                // can hold an id that has no rows.
                string s_ret = conn.NextSequenceId(ref i_imageid, "IMAGE");
                if (s_ret != "OK")
                    return s_ret;
                string s_name = Path.GetFileName(s_filename);
                bool b_file = !cStartData.ImageInDB && cStartData.ImageFilePathInDB;
                if (b_file)
                    File.WriteAllBytes(cLobEvents.ImageDBPath + i_imageid + Path.GetExtension(s_name), data);
                // Format is the extension without its dot, in upper case: pump.png gives "PNG",
                // and a name without an extension gives an empty format. In file mode the data
                // column is stored empty.
                s_ret = InsertImage(conn, "image_org", i_imageid, b_file ? null : data, Path.GetExtension(s_name).TrimStart('.').ToUpper(), s_name);
                if (s_ret == "OK")
                    s_ret = InsertImage(conn, "image_thb", i_imageid, thb, "JPG", Path.GetFileNameWithoutExtension(s_name) + "_THB.jpg");
                return s_ret;
            }
            catch (cDBException e)
            {
                // This clause has to stay above the general one, which would otherwise also take
                // database errors and lose their JTMessage text.
                return e.JTMessage;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        static string InsertImage(cDBConn conn, string s_table, int i_imageid, byte[] data, string s_format, string s_filename)
        {
            // The table name is joined into the SQL text. The four values are positional ?
            // parameters and must be added in the same order as the columns.
            conn.NewInsertCommand("insert into " + s_table + " (image, data, format, filename) values (?, ?, ?, ?)");
            conn.NewParameterValue("Insert", "image", "int", 0, i_imageid);
            // Null data is sent as DBNull with length 0, which is how file-mode originals get an
            // empty data column.
            conn.NewParameterValue("Insert", "data", "blob", data == null ? 0 : data.Length, data == null ? (object)DBNull.Value : data);
            conn.NewParameterValue("Insert", "format", "varchar2", 255, s_format);
            conn.NewParameterValue("Insert", "filename", "varchar2", 500, s_filename);
            int i_rows = 0;
            // i_rows is not read; only the returned message tells whether the insert worked.
            return conn.ExecuteInsertSQL(ref i_rows);
        }

        static byte[] MakeThumbnail(byte[] data)
        {
            using (Image image = Image.FromStream(new MemoryStream(data)))
            {
                int w = ThumbnailSize, h = ThumbnailSize;
                // The longer side becomes 100 and the other side uses integer division, with a
                // floor of 1. For example, 400×300 gives 100×75, 300×400 gives 75×100, a square
                // gives 100×100, and 1000×5 gives 100×1 instead of 100×0.
                if (image.Width > image.Height)
                    h = Math.Max(1, image.Height * ThumbnailSize / image.Width);
                else
                    w = Math.Max(1, image.Width * ThumbnailSize / Math.Max(1, image.Height));
                using (Bitmap thb = new Bitmap(w, h))
                {
                    using (Graphics g = Graphics.FromImage(thb))
                    {
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        g.DrawImage(image, 0, 0, w, h);
                    }
                    MemoryStream ms = new MemoryStream();
                    // The thumbnail is always JPEG whatever the source format, which matches the
                    // "JPG" format and .jpg name in its row.
                    thb.Save(ms, ImageFormat.Jpeg);
                    return ms.ToArray();
                }
            }
        }
    }
}
