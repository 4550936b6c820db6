/*
 * Builds a busy indicator in code: a 100 by 100 gold ring with a dashed stroke turns forever
 * around a centred gold text block, both stacked in one Grid cell. CircleMessage reads and writes
 * that block's text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace DesktopScraperCtrls
{
    /// <summary>
    /// A busy indicator: a turning ring around CircleMessage.
    /// </summary>
    public class ProgressCtrl : UserControl
    {
        private readonly TextBlock _message = new TextBlock()
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Foreground = Brushes.Gold
        };

        public string CircleMessage
        {
            get { return _message.Text; }
            set { _message.Text = value; }
        }

        public ProgressCtrl()
        {
            RotateTransform turn = new RotateTransform();
            Ellipse ring = new Ellipse()
            {
                Width = 100,
                Height = 100,
                Stroke = Brushes.Gold,
                StrokeThickness = 4,
                StrokeDashArray = new DoubleCollection(new double[] { 6, 3 }),
                RenderTransformOrigin = new Point(0.5, 0.5),
                RenderTransform = turn
            };
            // The animation runs on the transform itself, one full turn every two seconds, from
            // construction on. RenderTransformOrigin (0.5, 0.5) makes the ring turn about its
            // centre instead of its top-left corner.
            turn.BeginAnimation(RotateTransform.AngleProperty, new DoubleAnimation(0, 360, TimeSpan.FromSeconds(2)) { RepeatBehavior = RepeatBehavior.Forever });

            Grid grid = new Grid();
            grid.Children.Add(ring);
            grid.Children.Add(_message);
            Content = grid;
        }
    }
}
