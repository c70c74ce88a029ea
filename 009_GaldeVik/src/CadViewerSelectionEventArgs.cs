using System;
using System.Collections.Generic;

namespace GaldeVik
{
    /// <summary>
    /// CadViewer selection event argument, which contains AutoCAD entities keys ID and a flag indicated whether or not to keep existing selections.
    /// </summary>
    public class CadViewerSelectionEventArgs : EventArgs
    {
        /// <summary>
        /// AutoCAD entities keys.
        /// </summary>
        public List<CadEntityKey> EntityKeys;

        /// <summary>
        /// Specify whether to keep existing selections.
        /// </summary>
        public bool AddToSelection;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CadViewerSelectionEventArgs()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="entities">AutoCAD entities key.</param>
        /// <param name="badd">Flag to indicate whether or not to keep existing selections when user makes new selection.</param>
        public CadViewerSelectionEventArgs(List<CadEntityKey> entities, bool badd)
        {
            // The list is stored as given, not copied. With the default constructor EntityKeys
            // stays null and AddToSelection stays false.
            EntityKeys = entities;
            AddToSelection = badd;
        }
    }
}
