/*
 * Draws black line segments onto a WPF Canvas sized to the device, converting world coordinates to
 * device coordinates through a scale and per-axis ratios with the Y axis flipped. A shared pen
 * point (m_dX1, m_dY1) ties the drawing methods together: MoveToPoint sets it, and DrawLineTo
 * draws from it to a new point and then moves it there, so the pen must be placed before the first
 * line. DrawArrow is built entirely from these two steps. GetCanvas hands out the canvas that
 * collects every drawn line.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace Drawings
{
    public partial class GraphicDraw
    {
        /// <summary>
        /// Device width and height size the canvas; the height is also used by WcToDc to flip the Y
        /// axis.
        /// </summary>
        public GraphicDraw(double dDeviceWidth, double dDeviceHeight, float fScale, double fRatioX, double fRatioY)
        {
            m_dDeviceWidth = dDeviceWidth;
            m_dDeviceHeight = dDeviceHeight;
            m_fScale = fScale;
            m_fRatioX = fRatioX;
            m_fRatioY = fRatioY;
            m_canvas.Width = dDeviceWidth;
            m_canvas.Height = dDeviceHeight;
        }

        protected void DrawArrow(float xHead, float yHead, float xTail, float yTail, float
            WidthBaseLine)
        {
            float Angle;
            // The vertical and horizontal cases are handled first so that Atan never divides by a
            // zero x difference; Angle is the direction from head toward tail.
            if (Math.Abs(xTail - xHead) < 0.00001F)
            {
                if (yTail > yHead)
                {
                    Angle = 1.5707965F;
                }
                else
                {
                    Angle = -1.5707965F;
                }
            }
            else if (Math.Abs(yTail - yHead) < 0.00001F)
            {
                if (xTail > xHead)
                {
                    Angle = 0F;
                }
                else
                {
                    Angle = 3.141593F;
                }
            }
            else
            {
                // Atan only returns -π/2..π/2, so π is added when the tail lies left of the head;
                // for head (0,0) and tail (-1,-1), atan(1)=π/4 becomes 5π/4, pointing down-left.
                Angle = Convert.ToSingle(Math.Atan(((double)yTail - yHead) / ((double)xTail - xHead)));
                if (xTail < xHead)
                {
                    Angle = Angle + 3.141593F;
                }
            }
            // The two head sides are 10 degrees either side of the shaft direction and 0.12 world
            // units long, reaching back toward the tail.
            float Angle1 = Angle + 0.17453295F;
            float XL = Convert.ToSingle(FloatMath.cosf(Angle1) * 0.11999999731779099 + xHead);
            float Y = Convert.ToSingle(FloatMath.sinf(Angle1) * 0.11999999731779099 + yHead);
            Angle1 = Angle - 0.17453295F;
            // Placing the pen at the tail makes the first DrawLineTo draw the shaft; the next
            // three close a triangle back at the head.
            m_dX1 = xTail;
            m_dY1 = yTail;
            DrawLineTo(xHead, yHead);
            DrawLineTo(XL, Y);
            DrawLineTo(Convert.ToSingle(FloatMath.cosf(Angle1) * 0.11999999731779099 + xHead), Convert.ToSingle(FloatMath.sinf(Angle1) * 0.11999999731779099 + yHead));
            DrawLineTo(xHead, yHead);
            // (-sin, cos) is perpendicular to the arrow, so this base line passes through the
            // head, extending WidthBaseLine to each side.
            double XL1 = FloatMath.sinf(Angle) * (double)WidthBaseLine;
            XL = Convert.ToSingle(xHead - XL1);
            double YL = FloatMath.cosf(Angle) * (double)WidthBaseLine;
            Y = Convert.ToSingle(yHead + YL);
            var XR = Convert.ToSingle(xHead + XL1);
            var YR = Convert.ToSingle(yHead - YL);
            // Endpoints within 0.02 of each other are snapped so a nearly vertical or horizontal
            // base line comes out exact.
            if (Math.Abs(XL - XR) < 0.02F)
            {
                XL = XR;
            }
            if (Math.Abs(Y - YR) < 0.02F)
            {
                Y = YR;
            }
            // The pen jumps to the left end without drawing; after the line it rests at the right
            // end.
            m_dX1 = XL;
            m_dY1 = Y;
            DrawLineTo(XR, YR);
        }

        protected void MoveToPoint(double dX1, double dY1)
        {
            m_dX1 = dX1;
            m_dY1 = dY1;
        }

        /// <summary>
        /// Draws from the stored pen point to (dX2, dY2), which becomes the pen point.
        /// </summary>
        protected unsafe void DrawLineTo(double dX2, double dY2)
        {
            double dDeviceX1, dDeviceY1, dDeviceX2, dDeviceY2;
            // Both ends go through WcToDc, so the pen point and the target are flipped the same
            // way.
            WcToDc(m_dX1, m_dY1, &dDeviceX1, &dDeviceY1);
            WcToDc(dX2, dY2, &dDeviceX2, &dDeviceY2);
            m_canvas.Children.Add(new System.Windows.Shapes.Line
            {
                X1 = dDeviceX1,
                Y1 = dDeviceY1,
                X2 = dDeviceX2,
                Y2 = dDeviceY2,
                Stroke = Brushes.Black
            });
            MoveToPoint(dX2, dY2);
        }

        /// <summary>
        /// Unlike WcToDc, this neither flips nor offsets Y, so it suits lengths rather than
        /// positions.
        /// </summary>
        protected unsafe void WlhToDlh(double dX, double dY, double* dDeviceX, double* dDeviceY)
        {
            *dDeviceX = m_fScale * dX * m_fRatioX;
            *dDeviceY = m_fScale * dY * m_fRatioY;
        }

        /// <summary>
        /// With scale 2, ratio 1 and device height 100, a world Y of 10 gives 100 - 20 = 80.
        /// </summary>
        protected unsafe void WcToDc(double dX, double dY, double* dDeviceX, double* dDeviceY)
        {
            *dDeviceX = m_fScale * dX * m_fRatioX;
            *dDeviceY = m_dDeviceHeight - m_fScale * dY * m_fRatioY;
        }

        private double CalculateTextWidth(string mstrText, double emSize)
        {
            double w;
            // Null or empty text returns 0 without building a FormattedText.
            if (string.IsNullOrEmpty(mstrText))
            {
                return 0;
            }

            // Width is measured in Arial at emSize with a fixed en-us culture and left-to-right
            // flow.
            var sampleText = new FormattedText(
                    mstrText,
                    System.Globalization.CultureInfo.GetCultureInfo("en-us"),
                    System.Windows.FlowDirection.LeftToRight,
                    new Typeface("Arial"),
                    emSize,
                    Brushes.Black);
            sampleText.SetFontSize(emSize);
            w = sampleText.Width;

            return w;
        }
        public void SetCompanyLogoPath(string mstrCompanyLogoFilePath)
        {
            m_mstrLogoFilePath = mstrCompanyLogoFilePath;
        }

        /// <summary>
        /// This is the same instance that DrawLineTo keeps adding Line children to.
        /// </summary>
        public Canvas GetCanvas()
        {
            return m_canvas;
        }

        public int m_iNumData;
        public int m_iNumChar;
        public unsafe void* m_hmemData;
        public unsafe void* m_hmemChar;
        public int bOutName;
        public ValueType m_pointMaxXY;
        public ValueType m_pointOffXY;
        private Canvas m_canvas = new Canvas();
        private float m_fScale;
        private float m_fImageScale;
        private double m_dX1;
        private double m_dY1;
        private double m_fRatioX;
        private double m_fRatioY;
        private double m_dDeviceWidth;
        private double m_dDeviceHeight;
        private bool m_bDashPen;
        private string m_mstrLogoFilePath;
    }
}
