/*
 * Turns mouse input on the renderer into rubber-band selection and wheel zoom. A mouse press
 * starts a drag, each move redraws a reversible frame, and release ends the drag, erases the frame
 * and raises Select. The event carries the rectangle in both view and world coordinates. Holding
 * Ctrl on release requests adding to the existing selection. The wheel zooms around the cursor
 * only while no drag is in progress.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GaldeVik
{
	internal class SelectionMouseRout : MouseRout
	{
		public SelectionMouseRout(DrawingRenderer renderer)
			: base(renderer)
		{
		}

		/// <summary>
		/// Raised when entities are selected.
		/// </summary>
		public event EventHandler<SelectionEventArg> Select;
		#region Private Methods

		/// <summary>
		/// Builds the rectangle from the drag's start and end points in client pixels; nothing is
		/// computed when no handler is attached.
		/// </summary>
		private void OnSelect(bool b_add)
		{
            if (Select is object)
            {

                int left = StartDragPosition.X;
                int top = StartDragPosition.Y;
                int right = EndDragPosition.X;
                int bottom = EndDragPosition.Y;
                // A click with no movement becomes a 4x4 pixel box centred on the point; for
                // example, a click at (100,50) gives (98,48)-(102,52).
                if (StartDragPosition == EndDragPosition)
                {
                    int ent = 2;
                    left -= ent;
                    top -= ent;
                    right += ent;
                    bottom += ent;
                }
                else
                {
                    // A drag narrower than 4 pixels is stretched to 4 in the drag's direction: a
                    // start x of 10 and an end x of 12 give an end x of 14.
                    int disx = Math.Abs(right - left);
                    if (disx < 4)
                    {
                        int v = 4 - disx;
                        right += (left < right) ? v : -v;
                    }
                    int disy = Math.Abs(bottom - top);
                    if (disy < 4)
                    {
                        var v = 4 - disy;
                        bottom += (top < bottom) ? v : -v;
                    }
                }
                // convert to world coordinates
                double x11, y11, x22, y22;
                // The corners are not sorted; each world corner corresponds to the view corner
                // passed in.
                Renderer.ViewToWorld(left, top, out x11, out y11);
                Renderer.ViewToWorld(right, bottom, out x22, out y22);

                // The gesture counts as a click when either side is 4 pixels or less after the
                // padding above, so every plain click and every thin drag qualifies.
                bool isClick = (Math.Abs(right - left) <= 4 || Math.Abs(bottom - top) <= 4);
                // create and send select event
                SelectionEventArg selectEventArg = new SelectionEventArg(x11, y11, x22, y22, left, top, right, bottom, isClick, b_add);
                Select(this, selectEventArg);
            }
		}
		
		/// <summary>
		/// Handle MouseDown
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// MouseDownPos is set on every press, even when a drag is already running.
			MouseDownPos = new Point(e.X, e.Y);
			if (!Dragging)
			{
				StartDrag(e.X, e.Y);
			}
		}

		/// <summary>
		/// Handle MouseMove
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (Dragging)
			{
				Drag(e.X, e.Y);
			}
		}

		/// <summary>
		/// Handle MouseUp
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (Dragging)
			{
				Drag(e.X, e.Y);
				EndDrag();
				// Only Ctrl on its own counts as an add; Ctrl combined with Shift or Alt replaces
				// the selection.
				if (Control.ModifierKeys == Keys.Control)
				{
					OnSelect(true);
				}
				else
				{
					OnSelect(false);
				}
			}
		}

		/// <summary>
		/// Zoom in or out around the mouse position
		/// </summary>
		/// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
		{
            if (!Dragging)
			{
                // Wheel up passes a factor of 1/0.9 (about 1.11) and wheel down passes 0.9; the
                // two factors are reciprocals, so one notch each way cancels out.
                Double mult = (e.Delta > 0 ? 1 / 0.9 : 0.9);
                Renderer.Recenter(e.X, e.Y, mult);
			}
		}
		
		/// <summary>
		/// Start mouse drag
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		void StartDrag(int x, int y)
		{
			TakeCapture();
			Dragging = true;
			// Start and end begin equal, so no frame is drawn until the pointer actually moves.
			StartDragPosition = EndDragPosition = new Point(x, y);
		}

		/// <summary>
		/// Update mouse position during a drag
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		void Drag(int x, int y)
		{
			Point newEndPos = new Point(x, y);
			if (newEndPos != EndDragPosition)
			{
				// The old frame is drawn again to erase it, because a reversible frame disappears
				// when drawn a second time; then the frame is drawn at the new end point.
				DrawSelectionRect();
                EndDragPosition = newEndPos;
                DrawSelectionRect();
			}
		}

		/// <summary>
		/// Stop dragging
		/// </summary>
		void EndDrag()
		{
			// Erases the last frame before capture is released; a drag that ended where it began
			// drew nothing, and nothing is drawn here either.
			DrawSelectionRect();
			ReleaseCapture();
			Dragging = false;
		}

		void DrawSelectionRect()
		{
			if (StartDragPosition != EndDragPosition)
			{
				// DrawReversibleFrame works in screen coordinates, so the client points are
				// converted first. The corners are then ordered so the rectangle has non-negative
				// width and height.
				Point pt1 = Renderer.PointToScreen(StartDragPosition);
				Point pt2 = Renderer.PointToScreen(EndDragPosition);

				int left = Math.Min(pt1.X, pt2.X);
				int top = Math.Min(pt1.Y, pt2.Y);
				int width = Math.Abs(pt1.X - pt2.X);
				int height = Math.Abs(pt1.Y - pt2.Y);
				Rectangle rect = new Rectangle(left, top, width, height);
				ControlPaint.DrawReversibleFrame(rect, Color.White, FrameStyle.Thick);
			}
		}

		private bool Dragging { get; set; }

		private Point StartDragPosition { get; set; }

		private Point EndDragPosition { get; set; }
		#endregion
	}
}
