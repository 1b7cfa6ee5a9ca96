using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace JALMETO.TEAMLINK.BUS
{
	/// <summary>
	/// The captcha picture of one word: a light background, the word in the largest font that
	/// fits, and random lines and dots drawn over it. CaptchaBus builds it from the session's word
	/// and the CaptchaImage page writes Image out as a JPEG.
	/// </summary>
	public class CaptchaImage : IDisposable
	{
		private Bitmap _image;
		private Random _random = new Random();
		private bool disposed;

		public CaptchaImage(string p_Text, int p_Width, int p_Height)
		{
			disposed = false;
			_image = new Bitmap(p_Width, p_Height, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(_image))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.TextRenderingHint = TextRenderingHint.AntiAlias;
				using (Brush back = new HatchBrush(HatchStyle.SmallConfetti, Color.LightGray, Color.White))
				{
					g.FillRectangle(back, 0, 0, p_Width, p_Height);
				}
				DrawText(g, p_Text ?? string.Empty, p_Width, p_Height);
				DrawNoise(g, p_Width, p_Height);
			}
		}

		~CaptchaImage()
		{
			Dispose(false);
		}

		public Bitmap Image
		{
			get { return _image; }
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (!disposed && disposing && _image != null)
			{
				_image.Dispose();
				_image = null;
			}
			disposed = true;
		}

		/// <summary>
		/// The font starts at the image height and shrinks until the word fits in 90% of the
		/// width; the word is centred with a small random tilt.
		/// </summary>
		private void DrawText(Graphics g, string p_Text, int p_Width, int p_Height)
		{
			float size = p_Height;
			Font font = new Font(FontFamily.GenericSansSerif, size, FontStyle.Bold, GraphicsUnit.Pixel);
			SizeF measured = g.MeasureString(p_Text, font);
			while (size > 8 && (measured.Width > p_Width * 0.9f || measured.Height > p_Height))
			{
				font.Dispose();
				size -= 1;
				font = new Font(FontFamily.GenericSansSerif, size, FontStyle.Bold, GraphicsUnit.Pixel);
				measured = g.MeasureString(p_Text, font);
			}
			g.TranslateTransform(p_Width / 2f, p_Height / 2f);
			g.RotateTransform(_random.Next(-6, 7));
			using (Brush ink = new LinearGradientBrush(new Rectangle(0, 0, p_Width, p_Height), Color.DarkBlue, Color.DarkRed, 45f))
			{
				g.DrawString(p_Text, font, ink, -measured.Width / 2f, -measured.Height / 2f);
			}
			g.ResetTransform();
			font.Dispose();
		}

		/// <summary>
		/// A few lines across the whole picture and a sprinkle of dots.
		/// </summary>
		private void DrawNoise(Graphics g, int p_Width, int p_Height)
		{
			using (Pen pen = new Pen(Color.DimGray, 1.5f))
			{
				for (int i = 0; i < 6; i++)
				{
					g.DrawLine(pen, _random.Next(p_Width), _random.Next(p_Height), _random.Next(p_Width), _random.Next(p_Height));
				}
			}
			using (Brush dot = new SolidBrush(Color.Gray))
			{
				for (int i = 0; i < p_Width * p_Height / 40; i++)
				{
					g.FillEllipse(dot, _random.Next(p_Width), _random.Next(p_Height), 2, 2);
				}
			}
		}
	}
}
