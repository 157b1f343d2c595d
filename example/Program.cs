using System;
using System.Windows;
using Drawings;

namespace Example
{
    // A 400 x 400 pixel device where one world unit is 50 pixels.
    class ArrowDrawing : GraphicDraw
    {
        public ArrowDrawing()
            : base(400, 400, 1F, 50, 50)
        {
            // Pointing down: the tail is straight above the head.
            DrawArrow(1.5F, 1F, 1.5F, 5F, 0.2F);
            // Pointing right: the tail is straight left of the head.
            DrawArrow(7F, 6F, 3F, 6F, 0.2F);
            // Slanted, with the tail left of the head.
            DrawArrow(7F, 4.5F, 3F, 1F, 0.2F);
            MoveToPoint(1, 7.5);
            DrawLineTo(7, 7.5);
        }
    }

    static class Program
    {
        [STAThread]
        static void Main()
        {
            new Application().Run(new Window
            {
                Title = "Drawings",
                Content = new ArrowDrawing().GetCanvas(),
                SizeToContent = SizeToContent.WidthAndHeight
            });
        }
    }
}
