using System;
using System.Drawing;
using System.Windows.Forms;

namespace GaldeVik
{
	/// <summary>
	/// Routes the mouse events of a renderer to one handling mode while started. A double click
	/// raises DoubleClick with a 5x5 pixel box around the point.
	/// </summary>
	internal abstract class MouseRout : IDisposable
	{
		protected MouseRout(DrawingRenderer renderer)
		{
			Renderer = renderer;
		}

		/// <summary>
		/// Raised when an entity is double clicked.
		/// </summary>
		public event EventHandler<SelectionEventArg> DoubleClick;

		protected DrawingRenderer Renderer { get; private set; }

		public bool IsActive { get; private set; }

		/// <summary>
		/// Where the last mouse button went down, in renderer pixels.
		/// </summary>
		protected Point MouseDownPos { get; set; }

		public void Start()
		{
			if (!IsActive)
			{
				Renderer.MouseDown += RendererMouseDown;
				Renderer.MouseMove += RendererMouseMove;
				Renderer.MouseUp += RendererMouseUp;
				Renderer.MouseWheel += RendererMouseWheel;
				Renderer.MouseDoubleClick += RendererMouseDoubleClick;
				IsActive = true;
			}
		}

		public void Stop()
		{
			if (IsActive)
			{
				Renderer.MouseDown -= RendererMouseDown;
				Renderer.MouseMove -= RendererMouseMove;
				Renderer.MouseUp -= RendererMouseUp;
				Renderer.MouseWheel -= RendererMouseWheel;
				Renderer.MouseDoubleClick -= RendererMouseDoubleClick;
				IsActive = false;
			}
		}

		public void Dispose()
		{
			Stop();
		}

		protected virtual void OnMouseDown(MouseEventArgs e)
		{
		}

		protected virtual void OnMouseMove(MouseEventArgs e)
		{
		}

		protected virtual void OnMouseUp(MouseEventArgs e)
		{
		}

		protected virtual void OnMouseWheel(MouseEventArgs e)
		{
		}

		protected virtual void OnMouseDoubleClick(MouseEventArgs e)
		{
			if (DoubleClick != null)
			{
				double x1, y1, x2, y2;
				Renderer.ViewToWorld(e.X - 2, e.Y - 2, out x1, out y1);
				Renderer.ViewToWorld(e.X + 2, e.Y + 2, out x2, out y2);
				DoubleClick(this, new SelectionEventArg(x1, y1, x2, y2, e.X - 2, e.Y - 2, e.X + 2, e.Y + 2, true, false));
			}
		}

		protected void TakeCapture()
		{
			Renderer.Capture = true;
		}

		protected void ReleaseCapture()
		{
			Renderer.Capture = false;
		}

		private void RendererMouseDown(object sender, MouseEventArgs e) { OnMouseDown(e); }
		private void RendererMouseMove(object sender, MouseEventArgs e) { OnMouseMove(e); }
		private void RendererMouseUp(object sender, MouseEventArgs e) { OnMouseUp(e); }
		private void RendererMouseWheel(object sender, MouseEventArgs e) { OnMouseWheel(e); }
		private void RendererMouseDoubleClick(object sender, MouseEventArgs e) { OnMouseDoubleClick(e); }
	}

	/// <summary>
	/// Mouse handler for pan mode: dragging moves the drawing with the cursor, and the wheel
	/// zooms about the mouse position.
	/// </summary>
	internal class NavigationMouseRout : MouseRout
	{
		private bool _dragging;
		private Point _lastPosition;

		public NavigationMouseRout(DrawingRenderer renderer)
			: base(renderer)
		{
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			MouseDownPos = new Point(e.X, e.Y);
			if (e.Button == MouseButtons.Left)
			{
				TakeCapture();
				_dragging = true;
				_lastPosition = MouseDownPos;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (_dragging && (e.X != _lastPosition.X || e.Y != _lastPosition.Y))
			{
				Renderer.Pan(e.X - _lastPosition.X, e.Y - _lastPosition.Y);
				_lastPosition = new Point(e.X, e.Y);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (_dragging)
			{
				OnMouseMove(e);
				ReleaseCapture();
				_dragging = false;
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (!_dragging)
			{
				Renderer.Recenter(e.X, e.Y, e.Delta > 0 ? 1 / 0.9 : 0.9);
			}
		}
	}
}
