/*
 * Draws one horizontal or vertical line on a docked picture box, either as a pen stroke or as an
 * image stretched or tiled along it. The setters only store values. Each Paint of the picture box
 * reads them and places two end points against the aligned edge or centre. For an image it then
 * trims the span to a percentage and turns it into a rectangle as thick as the image. Animated
 * images are registered with ImageAnimator, whose frame callback invalidates the picture box so
 * Paint redraws the current frame.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation
{
	public class LineControl : UserControl
	{
		public LineControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}



		#region Public Properties

		public Orientation LineOrientation
		{
			get
			{
				return myLineOrientation;
			}
			set
			{
				myLineOrientation = value;
			}
		}

		public ContentAlignment Alignment
		{
			get
			{
				return myAlignment;
			}
			set
			{
				myAlignment = value;
			}
		}

		public Color LineColor
		{
			get
			{
				return myLineColor;
			}
			set
			{
				myLineColor = value;
			}
		}

		/// <summary>
		/// Percentage of the full span to keep, 100 for full length; only the image path applies
		/// it.
		/// </summary>
		public int LineLength
		{
			get
			{
				return myLineLength;
			}
			set
			{
				myLineLength = value;
			}
		}

		/// <summary>
		/// Pen thickness of the solid line; half of it insets the line from an aligned edge so the
		/// stroke stays inside the bounds.
		/// </summary>
		public int LineWidth
		{
			get
			{
				return myLineWidth;
			}
			set
			{
				myLineWidth = value;
			}
		}

		public Image LineImage
		{
			get
			{
				return myLineImage;
			}
			// A non-null image is registered with ImageAnimator so frame changes call
			// OnFrameChanged; like the other setters, this does not repaint by itself.
			set
			{
				if (value != null)
				{
					ImageAnimator.Animate(value, new EventHandler(OnFrameChanged));
				}
				else
				{
					ImageAnimator.StopAnimate(value, new EventHandler(OnFrameChanged));
				}
				myLineImage = value;
			}
		}

		public bool ImageRepeat
		{
			get
			{
				return myImageRepeat;
			}
			set
			{
				myImageRepeat = value;
			}
		}
		#endregion



		#region Event Handlers

		/// <summary>
		/// Invalidating queues a Paint, where UpdateFrames moves the image to its current frame.
		/// </summary>
		private void OnFrameChanged(object o, EventArgs e)
		{
			myImageContent.Invalidate();
		}

		private void myImageContent_Paint(object sender, PaintEventArgs e)
		{
			// this is were the magic happens
			Graphics g = e.Graphics;
			Point p1 = new Point();
			Point p2 = new Point();

			GetAlignedPoints(ref p1, ref p2, LineOrientation, Alignment, myImageContent.Bounds, LineWidth);

			// The pen line runs between the untrimmed points, so LineLength has no effect on it.
			if (LineImage == null)
			{
				// create a line
				Pen p = new Pen(LineColor, LineWidth);
				g.DrawLine(p, p1, p2);
			}
			else
			{
				// stretch the line first
				AdjustLength(ref p1, ref p2, LineLength, Alignment, LineOrientation);

				// After trimming, the rectangle keeps the line's length but takes the image's
				// height, or its width when vertical, as its thickness.
				Rectangle rect = ConvertPointsToRectangle(
					p1, p2, LineImage.Width, LineImage.Height, LineOrientation);

				if (ImageRepeat)
				{
					ImageAnimator.UpdateFrames(LineImage);
					Image i = RepeatPattern(LineImage, rect, LineOrientation);
					g.DrawImage(i, rect);
					// The tiled bitmap is rebuilt on every paint and freed once drawn.
					i.Dispose();
				}
				else
				{
					ImageAnimator.UpdateFrames(LineImage);
					g.DrawImage(LineImage, rect);
				}
			}
		}
		#endregion



		#region Private Methods

		/// <summary>
		/// Copies the image at its own size end to end along the axis into a bitmap the size of
		/// bounds, clipping the last copy at the edge. Example: a width of 90 with a 40-pixel-wide
		/// image draws at 0, 40 and 80, and the last copy shows only 10 pixels.
		/// </summary>
		private static Image RepeatPattern(Image lineImage, Rectangle bounds, Orientation lineOrientation)
		{
			Image i = new Bitmap(bounds.Width, bounds.Height);
			Graphics g = Graphics.FromImage(i);
			int offset = 0;
			int limit;
			if (lineOrientation == Orientation.Horizontal)
			{
				limit = bounds.Width;
			}
			else
			{
				limit = bounds.Height;
			}

			while (offset < limit)
			{
				if (lineOrientation == Orientation.Horizontal)
				{
					g.DrawImageUnscaled(lineImage, offset, 0);
					offset += lineImage.Width;
				}
				else
				{
					g.DrawImageUnscaled(lineImage, 0, offset);
					offset += lineImage.Height;
				}
			}
			g.Dispose();
			return i;
		}

		/// <summary>
		/// Centres the image across the line. Example: horizontal points (30,75) and (120,75) with
		/// a 10-pixel-high image give x 30, y 70, width 90, height 10. The length is p2 minus p1,
		/// so p1 must be the low end.
		/// </summary>
		private static Rectangle ConvertPointsToRectangle(Point centerPoint1, Point centerPoint2, int imageWidth, int imageHeight, Orientation lineOrientation)
		{
			Point topLeft = new Point();

			int rectWidth;
			int rectHeight;

			// first point
			if (lineOrientation == Orientation.Horizontal)
			{
				topLeft.X = centerPoint1.X;
				topLeft.Y = centerPoint1.Y - imageHeight / 2;
				rectWidth = centerPoint2.X - centerPoint1.X;
				rectHeight = imageHeight;


			}
			else
			{
				topLeft.X = centerPoint1.X - imageWidth / 2;
				topLeft.Y = centerPoint1.Y;
				rectWidth = imageWidth;
				rectHeight = centerPoint2.Y - centerPoint1.Y;
			}
			return new Rectangle(topLeft.X, topLeft.Y, rectWidth, rectHeight);
		}

		/// <summary>
		/// Spans the whole bounds along the axis with p1 at the low end, and places the line across
		/// it by alignment. It sits half the width inside a Left/Top or Right/Bottom edge, and
		/// otherwise at half the bounds' width or height. Example: vertical, MiddleLeft, bounds
		/// starting at 0 and width 4 give X 2 and Y from Top to Bottom.
		/// </summary>
		private static void GetAlignedPoints(
			ref Point p1,
			ref Point p2,
			Orientation lineOrientation,
			ContentAlignment alignment,
			Rectangle bounds,
			int lineWidth)
		{
			if (lineOrientation == Orientation.Vertical)
			{
				if (alignment == ContentAlignment.BottomLeft || alignment == ContentAlignment.MiddleLeft || alignment == ContentAlignment.TopLeft)
				{
					p1.X = p2.X = bounds.Left + lineWidth / 2;
				}
				else if (alignment == ContentAlignment.BottomRight
				         || alignment == ContentAlignment.MiddleRight
				         || alignment == ContentAlignment.TopRight)
				{
					p1.X = p2.X = bounds.Right - lineWidth/2;
				}
				else
				{
					p1.X = p2.X = bounds.Width / 2;
				}
				p1.Y = bounds.Top;
				p2.Y = bounds.Bottom;
			}
			else
			{
				if (alignment == ContentAlignment.TopCenter || alignment == ContentAlignment.TopLeft || alignment == ContentAlignment.TopRight)
				{
					p1.Y = p2.Y = bounds.Top + lineWidth/2;
				}
				else if (alignment == ContentAlignment.BottomCenter || alignment == ContentAlignment.BottomLeft || alignment == ContentAlignment.BottomRight)
				{
					p1.Y = p2.Y = bounds.Bottom - lineWidth/2;
				}
				else
				{
					p1.Y = p2.Y = bounds.Height / 2;
				}
				p1.X = bounds.Left;
				p2.X = bounds.Right;
			}
		}

		/// <summary>
		/// Keeps lengthPercent of the span, anchored at the aligned end; centre alignments trim
		/// both ends. Example: span 0..150 at 60% keeps 90 and removes 60, giving 0..90 for Top or
		/// Left, 60..150 for Bottom or Right and 30..120 for centre.
		/// </summary>
		private static void AdjustLength( ref Point p1, ref Point p2, int lengthPercent, ContentAlignment alignment, Orientation lineOrientation)
		{
			// lowEnd is the smaller end of the line and highEnd the larger end
			int lowEnd;
			int highEnd;

			if (lineOrientation == Orientation.Horizontal)
			{
				lowEnd = Math.Min(p1.X, p2.X);
				highEnd = Math.Max(p1.X, p2.X);
			}
			else
			{
				lowEnd = Math.Min(p1.Y, p2.Y);
				highEnd = Math.Max(p1.Y, p2.Y);
			}

			float total = highEnd - lowEnd;
			float newValue = total*(lengthPercent/100F);

			if (lineOrientation == Orientation.Vertical)
			{
				// if the alignment is at the top, we want to move the highEnd to 
				// accommodate lengthPercent
				if (alignment == ContentAlignment.TopCenter
					|| alignment == ContentAlignment.TopLeft
					|| alignment == ContentAlignment.TopRight)
				{
					highEnd = highEnd - (int) (total - newValue);
				}

				// and if the opposite is true we want to move the lowEnd
				if (alignment == ContentAlignment.BottomCenter
					|| alignment == ContentAlignment.BottomLeft
					|| alignment == ContentAlignment.BottomRight)
				{
					lowEnd = lowEnd + (int) (total - newValue);
				}

				if (alignment == ContentAlignment.MiddleCenter
					|| alignment == ContentAlignment.MiddleLeft
					|| alignment == ContentAlignment.MiddleRight)
				{
					// The cast comes before the halving, so fractions are dropped: 55% of 150
					// trims 67.5, which is cast to 67 and halved to 33 per end.
					lowEnd = lowEnd + (int) (total - newValue)/2;
					highEnd = highEnd - (int) (total - newValue)/2;
				}
			}
			else
			{
				// if the alignment is at the left, we want to move the highEnd to 
				// accommodate lengthPercent
				if (alignment == ContentAlignment.BottomLeft
					|| alignment == ContentAlignment.TopLeft
					|| alignment == ContentAlignment.MiddleLeft)
				{
					highEnd = highEnd - (int) (total - newValue);
				}

				// and if the opposite is true we want to move the lowEnd
				if (alignment == ContentAlignment.BottomRight
					|| alignment == ContentAlignment.TopRight
					|| alignment == ContentAlignment.MiddleRight)
				{
					lowEnd = lowEnd + (int) (total - newValue);
				}

				if (alignment == ContentAlignment.BottomCenter
					|| alignment == ContentAlignment.TopCenter
					|| alignment == ContentAlignment.MiddleCenter)
				{
					lowEnd = lowEnd + (int) (total - newValue)/2;
					highEnd = highEnd - (int) (total - newValue)/2;
				}
			}

			// Writes the ends back in the order the points arrived, so a p1 that came in as the
			// high end stays high.
			if (lineOrientation == Orientation.Horizontal)
			{
				if (p1.X > p2.X)
				{
					p1.X = highEnd;
					p2.X = lowEnd;
				}
				else
				{
					p1.X = lowEnd;
					p2.X = highEnd;
				}
			}
			else // vertical
			{
				if (p1.Y > p2.Y)
				{
					p1.Y = highEnd;
					p2.Y = lowEnd;
				}
				else
				{
					p1.Y = lowEnd;
					p2.Y = highEnd;
				}
			}
		}
		#endregion



		#region Private Member Variables

		private Orientation myLineOrientation;
		private ContentAlignment myAlignment;
		private Color myLineColor;
		private int myLineLength;
		private int myLineWidth;
		private Image myLineImage;
		private bool myImageRepeat;
		private IContainer components;
		/// <summary>
		/// The docked child the line is painted on; all drawing happens in its Paint handler.
		/// </summary>
		private PictureBox myImageContent;
		#endregion

	
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed parts are only disposed on an explicit Dispose, not from a finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.myImageContent = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.myImageContent)).BeginInit();
			this.SuspendLayout();
			// 
			// myImageContent
			// 
			this.myImageContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myImageContent.Location = new System.Drawing.Point(0, 0);
			this.myImageContent.Name = "myImageContent";
			this.myImageContent.Size = new System.Drawing.Size(150, 150);
			this.myImageContent.TabIndex = 0;
			this.myImageContent.TabStop = false;
			this.myImageContent.Paint += new System.Windows.Forms.PaintEventHandler(this.myImageContent_Paint);
			// 
			// LineControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.myImageContent);
			this.Name = "LineControl";
			((System.ComponentModel.ISupportInitialize)(this.myImageContent)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
