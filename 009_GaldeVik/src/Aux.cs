/*
 * Resolves the database's current viewport and loads the current layout's plot style table into a
 * drawing context. Both methods start from the current space's block table record and follow its
 * LayoutId to the Layout, so their result depends on which space is current at the time of the
 * call.
 */
using Teigha.DatabaseServices;

namespace GaldeVik
{
    class Aux
    {
        public static ObjectId active_viewport_id(Database database)
        {
            // TileMode true means model space is active, so the viewport comes from the viewport
            // table rather than from a layout.
            if (database.TileMode)
            {
                return database.CurrentViewportTableRecordId;
            }
            else
            {
                ObjectId spaceId = database.CurrentSpaceId;
                using (
                  BlockTableRecord btr =
                    (BlockTableRecord)spaceId.GetObject(OpenMode.ForRead))
                {
                    Layout la =
                      (Layout)btr.LayoutId.GetObject(OpenMode.ForRead);
                    return la.CurrentViewportId;
                }
            }
        }
        public static void preparePlotstyles(Database database, Teigha.GraphicsInterface.ContextForDbDatabase ctx)
        {
            ObjectId spaceId = database.CurrentSpaceId;
            using (BlockTableRecord btr = (BlockTableRecord)spaceId.GetObject(OpenMode.ForRead))
            {
                using (Layout la = (Layout)btr.LayoutId.GetObject(OpenMode.ForRead))
                {
                    // Plot generation checks the layout's plot flag and on-screen drawing checks
                    // its display flag; when the chosen flag is false, nothing is loaded.
                    if (ctx.IsPlotGeneration ? la.PlotPlotStyles : la.ShowPlotStyles)
                    {
                        string sheet = la.CurrentStyleSheet;
                        if (sheet.Length > 0)
                        {
                            // The cast requires the current host services to be a HostAppServ. An
                            // empty sheet name or an unresolved path leaves the context unchanged.
                            string fname = ((HostAppServ)Teigha.DatabaseServices.HostApplicationServices.Current).FindFile(sheet, database, Teigha.DatabaseServices.FindFileHint.Default);
                            if (fname.Length > 0)
                            {
                                using (Teigha.Runtime.FileStreamBuf pStyleFile = new Teigha.Runtime.FileStreamBuf(fname))
                                {
                                    ctx.LoadPlotStyleTable(pStyleFile);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
