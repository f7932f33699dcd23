// Stand-in for SignaturePad.Forms.SignaturePadView: a pad that holds the strokes drawn on it (each
// a list of points) and draws them into a PNG image. There is no touch screen here: a device host
// or a test draws a stroke through DrawStroke, as a finger would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SignaturePad.Forms
{
    public enum SignatureImageFormat
    {
        Png
    }

    public class SignaturePadView : View
    {
        public static readonly BindableProperty StrokeColorProperty =
            BindableProperty.Create(nameof(StrokeColor), typeof(Color), typeof(SignaturePadView), Color.Black);

        public static readonly BindableProperty StrokeWidthProperty =
            BindableProperty.Create(nameof(StrokeWidth), typeof(float), typeof(SignaturePadView), 2f);

        public static readonly BindableProperty ClearedCommandProperty =
            BindableProperty.Create(nameof(ClearedCommand), typeof(ICommand), typeof(SignaturePadView));

        private readonly List<Point[]> _strokes = new List<Point[]>();

        public event EventHandler StrokeCompleted;

        public Color StrokeColor
        {
            get => (Color)GetValue(StrokeColorProperty);
            set => SetValue(StrokeColorProperty, value);
        }

        public float StrokeWidth
        {
            get => (float)GetValue(StrokeWidthProperty);
            set => SetValue(StrokeWidthProperty, value);
        }

        public ICommand ClearedCommand
        {
            get => (ICommand)GetValue(ClearedCommandProperty);
            set => SetValue(ClearedCommandProperty, value);
        }

        public IReadOnlyList<IReadOnlyList<Point>> Strokes => _strokes;

        public bool IsBlank => _strokes.Count == 0;

        /// <summary>
        /// Draws one stroke through the given points, in the pad's units, then raises
        /// StrokeCompleted.
        /// </summary>
        public void DrawStroke(IEnumerable<Point> points)
        {
            Point[] stroke = points.ToArray();
            if (stroke.Length == 0)
            {
                return;
            }

            _strokes.Add(stroke);
            StrokeCompleted?.Invoke(this, EventArgs.Empty);
        }

        public void Clear()
        {
            _strokes.Clear();
            if (ClearedCommand?.CanExecute(null) == true)
            {
                ClearedCommand.Execute(null);
            }
        }

        /// <summary>
        /// Draws the strokes into a PNG, one pixel to a unit; null when the pad is blank. The image is
        /// cropped to the strokes, as its only caller asks (shouldCrop); no size is asked for here, so
        /// the image is never scaled and keepAspectRatio has nothing to keep.
        /// </summary>
        public Task<Stream> GetImageStreamAsync(SignatureImageFormat imageFormat, bool shouldCrop = true, bool keepAspectRatio = true)
        {
            if (IsBlank)
            {
                return Task.FromResult<Stream>(null);
            }

            double half = Math.Max(StrokeWidth, 1f) / 2;
            IEnumerable<Point> points = _strokes.SelectMany(s => s);
            double left = points.Min(p => p.X) - half;
            double top = points.Min(p => p.Y) - half;
            double right = points.Max(p => p.X) + half;
            double bottom = points.Max(p => p.Y) + half;

            int width = Math.Max(1, (int)Math.Ceiling(right - left));
            int height = Math.Max(1, (int)Math.Ceiling(bottom - top));
            var image = new PngImage(width, height, BackgroundColor);
            foreach (Point[] stroke in _strokes)
            {
                Point previous = stroke[0];
                foreach (Point point in stroke)
                {
                    image.DrawLine(previous.X - left, previous.Y - top, point.X - left, point.Y - top, half, StrokeColor);
                    previous = point;
                }
            }

            Stream stream = new MemoryStream(image.Encode());
            return Task.FromResult(stream);
        }
    }
}
