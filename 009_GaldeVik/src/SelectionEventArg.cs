using System;

namespace GaldeVik
{
    /// <summary>
    /// A selection made with the mouse: the box in world coordinates and in pixels, whether it
    /// was a click rather than a drag, and whether it adds to the selection.
    /// </summary>
    public class SelectionEventArg : EventArgs
    {
        public SelectionEventArg(double startWorldX, double startWorldY, double endWorldX, double endWorldY,
            int left, int top, int right, int bottom, bool isMinium, bool addToSelection)
        {
            StartWorldX = startWorldX;
            StartWorldY = startWorldY;
            EndWorldX = endWorldX;
            EndWorldY = endWorldY;
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
            IsMinium = isMinium;
            AddToSelection = addToSelection;
        }

        public double StartWorldX { get; private set; }
        public double StartWorldY { get; private set; }
        public double EndWorldX { get; private set; }
        public double EndWorldY { get; private set; }
        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }

        /// <summary>True for a click (a box of at most 4 pixels), false for a dragged box.</summary>
        public bool IsMinium { get; private set; }

        public bool AddToSelection { get; private set; }
    }
}
