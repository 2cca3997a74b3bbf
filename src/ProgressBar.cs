using System;

namespace Consoler.TestApp
{
    // Turns a value out of a total into the text that shows it
    public interface IProgressBarRenderer
    {
        string Render(int value, int total);
    }


    public class ProgressBarAnimationRenderer : IProgressBarRenderer
    {
        private const string Frames = @"|/-\";
        private int frame;

        // The spinner turns by one character on each report
        public string Render(int value, int total)
        {
            return Frames[frame++ % Frames.Length].ToString();
        }
    }


    public class TotalNumberProgressBarRenderer : IProgressBarRenderer
    {
        private readonly IProgressBarRenderer inner;

        public TotalNumberProgressBarRenderer(IProgressBarRenderer inner)
        {
            this.inner = inner;
        }


        public string Render(int value, int total)
        {
            return $"{inner.Render(value, total)} {value}/{total}";
        }
    }


    public class SimpleProgressBarRenderer : IProgressBarRenderer
    {
        private readonly int width;
        private readonly IProgressBarRenderer inner;

        public SimpleProgressBarRenderer(int width, IProgressBarRenderer inner)
        {
            this.width = width;
            this.inner = inner;
        }


        // The fill gets what the brackets, a space, the inner's text and the last column leave
        public string Render(int value, int total)
        {
            var text = inner.Render(value, total);
            var room = Math.Max(0, width - text.Length - 4);
            var fill = room * value / total;
            return $"[{new string('#', fill)}{new string(' ', room - fill)}] {text}";
        }
    }


    public class ProgressBar : IProgress<int>, IDisposable
    {
        private readonly int total;
        private readonly IProgressBarRenderer renderer;

        // Columns written since the bar began, which the next draw backs over
        private int drawn;

        public ProgressBar(int total, IProgressBarRenderer renderer)
        {
            this.total = total;
            this.renderer = renderer;
        }


        public void Report(int value)
        {
            // Padding covers the rest of a longer earlier text
            var text = renderer.Render(value, total).PadRight(drawn);
            Console.Write(new string('\b', drawn) + text);
            drawn = text.Length;
        }


        // Erases the bar and leaves the cursor where it began, with no newline
        public void Dispose()
        {
            Console.Write(new string('\b', drawn) + new string(' ', drawn) + new string('\b', drawn));
        }
    }
}
