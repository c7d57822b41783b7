using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Graph
{
	/// <summary>
	/// A plot area in data coordinates, XMin..XMax across and YMin..YMax upwards. What is drawn
	/// goes into a picture that the control shows, and that SaveImage writes to a file.
	/// </summary>
	public class UsGraph : Control, ISupportInitialize
	{
		public enum GridStyle
		{
			Solid,
			Dotted
		}

		private Bitmap picture;
		private BorderStyle borderStyle = BorderStyle.None;
		private Color gridColor = Color.Gray;
		private GridStyle style = GridStyle.Solid;

		public UsGraph()
		{
			XMax = 1F;
			XTick = 1F;
			YMax = 1F;
			YTick = 1F;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public float XMin { get; set; }
		public float XMax { get; set; }
		public float XTick { get; set; }
		public float YMin { get; set; }
		public float YMax { get; set; }
		public float YTick { get; set; }

		public BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; Invalidate(); }
		}

		public Color GridColor
		{
			get { return gridColor; }
			set { gridColor = value; }
		}

		public GridStyle Style
		{
			get { return style; }
			set { style = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			Clear();
		}

		/// <summary>
		/// Sets the bounds of the vertical axis; the next Clear draws the grid for them.
		/// </summary>
		public void SetVerticalBounds(int min, int max)
		{
			YMin = min;
			YMax = max;
		}

		private PointF ToPixels(PointF p)
		{
			return new PointF((p.X - XMin) / (XMax - XMin) * (picture.Width - 1),
			                  (YMax - p.Y) / (YMax - YMin) * (picture.Height - 1));
		}

		/// <summary>
		/// Paints the background and the grid: a line at each XTick and YTick within the bounds.
		/// </summary>
		public void Clear()
		{
			if (picture == null || picture.Size != ClientSize)
			{
				if (picture != null)
				{
					picture.Dispose();
				}
				picture = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));
			}
			using (Graphics g = Graphics.FromImage(picture))
			using (Pen pen = new Pen(gridColor))
			{
				g.Clear(BackColor);
				if (style == GridStyle.Dotted)
				{
					pen.DashStyle = DashStyle.Dot;
				}
				for (float x = XMin; XTick > 0 && x <= XMax; x += XTick)
				{
					g.DrawLine(pen, ToPixels(new PointF(x, YMin)), ToPixels(new PointF(x, YMax)));
				}
				for (float y = YMin; YTick > 0 && y <= YMax; y += YTick)
				{
					g.DrawLine(pen, ToPixels(new PointF(XMin, y)), ToPixels(new PointF(XMax, y)));
				}
			}
		}

		private void Draw(PointF p1, PointF p2, Color color, DashStyle dash)
		{
			if (picture == null)
			{
				Clear();
			}
			using (Graphics g = Graphics.FromImage(picture))
			using (Pen pen = new Pen(color))
			{
				pen.DashStyle = dash;
				g.DrawLine(pen, ToPixels(p1), ToPixels(p2));
			}
		}

		/// <summary>
		/// A line of the plot, between two points in data coordinates.
		/// </summary>
		public void Line(PointF p1, PointF p2, Color color)
		{
			Draw(p1, p2, color, DashStyle.Solid);
		}

		/// <summary>
		/// A dashed reference line, such as a set point, between two points in data coordinates.
		/// </summary>
		public void Axis(PointF p1, PointF p2, Color color)
		{
			Draw(p1, p2, color, DashStyle.Dash);
		}

		/// <summary>
		/// Text whose top left corner is at a point in data coordinates.
		/// </summary>
		public void Legend(string text, Font font, Brush brush, PointF p)
		{
			if (picture == null)
			{
				Clear();
			}
			using (Graphics g = Graphics.FromImage(picture))
			{
				g.DrawString(text, font, brush, ToPixels(p));
			}
		}

		/// <summary>
		/// Saves the picture in the format its extension names: png, jpg, gif or bmp.
		/// </summary>
		public void SaveImage(string path)
		{
			ImageFormat format;
			switch (Path.GetExtension(path).ToLowerInvariant())
			{
				case ".jpg":
				case ".jpeg":
					format = ImageFormat.Jpeg;
					break;
				case ".gif":
					format = ImageFormat.Gif;
					break;
				case ".bmp":
					format = ImageFormat.Bmp;
					break;
				default:
					format = ImageFormat.Png;
					break;
			}
			if (picture == null)
			{
				Clear();
			}
			picture.Save(path, format);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (picture != null)
			{
				e.Graphics.DrawImageUnscaled(picture, 0, 0);
			}
			if (borderStyle != BorderStyle.None)
			{
				ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.DimGray,
					borderStyle == BorderStyle.FixedSingle ? ButtonBorderStyle.Solid : ButtonBorderStyle.Inset);
			}
		}
	}
}
