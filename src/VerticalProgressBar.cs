/*
 * Draws a progress bar by hand into an off-screen bitmap and then copies that bitmap to the
 * screen. The bar is laid out along its length, which is Height for a vertical bar and Width
 * otherwise, and a vertical bitmap is rotated so it rises. Above set thresholds, warning and
 * overload bands are painted over the gradient fill. Layers are redrawn only when Value has
 * changed, and a resize or color change rebuilds the bitmap and brushes.
 */
using System;
using System.Windows.Forms; 
using System.Drawing; 
using System.Drawing.Drawing2D; 

namespace KPA1500_Remote
{
	public class VerticalProgressBar2 : ProgressBarEx
	{
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.Style |= 0x04; // PBS_VERTICAL
				return cp;
			}
		}
	}

	public class ProgressBarEx : ProgressBar
	{
		// off-screen drawing
		private Image offscreenImage;
		private Graphics offscreen;
		private Rectangle rectBg;
		private Rectangle rect;
		private Rectangle rectWarn;
		private Rectangle rectOver;
		private LinearGradientBrush brush;
		private LinearGradientBrush brushWarn;
		private LinearGradientBrush brushOver;

		/// <summary>
		/// When true, an overload repaints the whole filled length in the overload colors rather
		/// than only the part past the threshold.
		/// </summary>
		private bool fillOnOverload = false;
		/// <summary>
		/// A threshold of zero or less turns its band off, because both checks in OnPaint require
		/// it to be above zero.
		/// </summary>
		private int minOverload = 0;
		private Color[] colorOverload = new Color[] { Color.Red, Color.DarkRed };

		private int minWarning = 0;
		private Color[] colorWarning = new Color[] { Color.Yellow, Color.DarkGoldenrod };

		/// <summary>
		/// The BackColor and ForeColor setters set this flag so the next paint rebuilds the
		/// brushes. SetWarning and SetOverload colors take effect only at the next rebuild.
		/// </summary>
		private bool colorsChanged = false;
		/// <summary>
		/// This value starts and is reset to Int32.MinValue, so the next paint redraws every layer.
		/// </summary>
		private int _lastValue = Int32.MinValue;

		public ProgressBarEx()
		{
			SetStyle(ControlStyles.UserPaint, true);
		}

		// a bar with the PBS_VERTICAL style (VerticalProgressBar2) is drawn along its height
		private bool Vertical
		{
			get { return (CreateParams.Style & 0x04) != 0; }
		}

		public void SetOverloadMode(bool fillBar)
		{
			fillOnOverload = fillBar;
		}

		public void SetOverload(Color top, Color bottom, int minValue)
		{
			colorOverload = new Color[] { top, bottom };
			minOverload = minValue;
		}

		public void SetWarning(Color top, Color bottom, int minValue)
		{
			colorWarning = new Color[] { top, bottom };
			minWarning = minValue;
		}

		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				colorsChanged = true;
			}
		}

		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				colorsChanged = true;
			}
		}
		
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			int width = Vertical ? this.Height : this.Width;
			int height = Vertical ? this.Width : this.Height;

			// Buffers are rebuilt only for a bar longer than 8 pixels and thicker than 4; smaller
			// sizes keep the previous bitmap.
			if (width > 8 && height > 4)
				InitOffscreenPainting();
		}

		// Paint static content (background)
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			int width = Vertical ? this.Height : this.Width;
			int height = Vertical ? this.Width : this.Height;

			if (width > 8 && height > 4)
			{
				if (offscreen == null || colorsChanged)
					InitOffscreenPainting();

				// Clears the bitmap to the background only when the value has changed. This runs
				// before OnPaint, which draws the layers on top and records the value.
				if (!(_lastValue == Value))
				{
					if (ProgressBarRenderer.IsSupported)
					{
						ProgressBarRenderer.DrawHorizontalBar(offscreen, rectBg);
					}
					else
					{
						offscreen.FillRectangle(SystemBrushes.ControlDarkDark, 0, 0, width, height);
						offscreen.FillRectangle(SystemBrushes.ControlLight, 1, 1, width - 2 > 0 ? width - 2 : 1, height - 2 > 0 ? height - 2 : 1);							
					}
				}
			}
		}

		// Paint dynamic content (foreground)
		protected override void OnPaint(PaintEventArgs e)
		{
			int width = Vertical ? this.Height : this.Width;

			if (width > 8)
			{
				if (offscreen == null || colorsChanged)
					InitOffscreenPainting();

				rectWarn.Width = 0;
				rectOver.Width = 0;
				// The fill is the value's share of the length minus 4 border pixels, so length
				// 200, Maximum 100 and Value 50 give 96.
				rect.Width = (int)((width * ((double)Value / (double)Maximum))) - 4 > 0 ? (int)((width * ((double)Value / (double)Maximum))) - 4 : 0;

				int warningStart = 0;
				int overloadStart = 0;

				if (!(_lastValue == Value))
				{
					_lastValue = Value;

					if (this.Enabled && rect.Width > 0 && Value >= Minimum && Value <= Maximum)
					{
						if (minWarning > 0 && Value > minWarning)
						{
							warningStart = (int)(width * ((double)minWarning / (double)Maximum));
							// With minWarning 60 and Value 80 on length 200 with Maximum 100,
							// warningStart is 120 and the band is (200-120+2)*0.5-4 = 37 pixels.
							rectWarn.Width = (int)((width - warningStart + 2) * ((((double)Value - minWarning) / ((double)Maximum - minWarning)))) - 4 > 0 ? (int)((width - warningStart + 2) * ((((double)Value - minWarning) / ((double)Maximum - minWarning)))) - 4 : 1;
						}

						if (minOverload > 0 && Value > minOverload)
						{
							overloadStart = (int)(width * ((double)minOverload / (double)Maximum));
							// The warning band now ends where overload begins. With minOverload 90
							// and Value 95 it spans 180-120 = 60, and the overload band is
							// (200-180+2)*0.5-4 = 7.
							rectWarn.Width = overloadStart - warningStart;

							if (fillOnOverload)
								rectOver.Width = rect.Width;
							else
								rectOver.Width = (int)((width - overloadStart + 2) * ((((double)Value - minOverload) / ((double)Maximum - minOverload)))) - 4 > 0 ? (int)((width - overloadStart + 2) * ((((double)Value - minOverload) / ((double)Maximum - minOverload)))) - 4 : 1;
						}

						// progress
						offscreen.FillRectangle(brush, 2, 2, rect.Width, rect.Height - 4);

						// warning
						if (rectWarn.Width > 0)
						{
							offscreen.FillRectangle(brushWarn, warningStart + 2 + 1, 2, rectWarn.Width + 1, rectWarn.Height - 4);
						}

						// overload
						if (rectOver.Width > 0)
						{
							if (fillOnOverload)
								offscreen.FillRectangle(brushOver, 2, 2, rectOver.Width, rectOver.Height - 4);
							else
								offscreen.FillRectangle(brushOver, overloadStart + 2 + 1, 2, rectOver.Width + 1, rectOver.Height - 4);
						}
					}
				}

				// double-buffering; a vertical bar's image is turned to rise from the bottom
				if (Vertical)
				{
					// Moves the origin to the bottom left and turns the axes so the bitmap's
					// length runs upward.
					e.Graphics.TranslateTransform(0, this.Height);
					e.Graphics.RotateTransform(-90);
				}
				e.Graphics.DrawImage(offscreenImage, 0, 0);
			}
		}

		private void InitOffscreenPainting()
		{
			int width = Vertical ? this.Height : this.Width;
			int height = Vertical ? this.Width : this.Height;

			// off screen buffer(s) for background, foreground; the previous ones are released
			offscreen?.Dispose();
			offscreenImage?.Dispose();
			brush?.Dispose();
			brushWarn?.Dispose();
			brushOver?.Dispose();
			// The bitmap is length by thickness, matching the horizontal layout that OnPaint draws
			// into.
			offscreenImage = new Bitmap(width, height);
			offscreen = Graphics.FromImage(offscreenImage);
			rectBg = new Rectangle(0, 0, width, height);
			rect = new Rectangle(0, 0, width, height);
			rectWarn = new Rectangle(0, 0, width, height);
			rectOver = new Rectangle(0, 0, width, height);
			brush = new LinearGradientBrush(rect, BackColor, ForeColor, LinearGradientMode.Vertical);
			brushWarn = new LinearGradientBrush(rectWarn, colorWarning[0], colorWarning[1], LinearGradientMode.Vertical);
			brushOver = new LinearGradientBrush(rectOver, colorOverload[0], colorOverload[1], LinearGradientMode.Vertical);
			colorsChanged = false;
			_lastValue = Int32.MinValue;
		}
	}
}
