// Stand-in for Excel's formatting objects (Microsoft.Office.Interop.Excel): Interior, Font, Borders,
// Validation and conditional formats, each written into the ClosedXML style of its cells.
using System;
using System.Drawing;
using System.Linq;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>A part of the format: written into the style of all its cells, read from the first cell.</summary>
    public abstract class StylePart
    {
        private protected readonly IXLStyle _style;
        private protected readonly IXLStyle _read;

        private protected StylePart(IXLStyle style, IXLStyle read)
        {
            _style = style;
            _read = read;
        }
    }

    public class Interior : StylePart
    {
        internal Interior(IXLStyle style, IXLStyle read) : base(style, read)
        {
        }

        /// <summary>Set from a System.Drawing.Color, an XlRgbColor or an OLE colour number; read as an OLE colour number.</summary>
        public object Color
        {
            get
            {
                var fill = _read.Fill.BackgroundColor;
                return (double)ColorTranslator.ToOle(fill.ColorType == XLColorType.Color ? fill.Color : System.Drawing.Color.White);
            }
            set => _style.Fill.BackgroundColor = XLColor.FromColor(value is Color color ? color : ColorTranslator.FromOle(Convert.ToInt32(value)));
        }
    }

    public class Font : StylePart
    {
        internal Font(IXLStyle style, IXLStyle read) : base(style, read)
        {
        }

        public bool Bold
        {
            set => _style.Font.Bold = value;
        }

        public double Size
        {
            get => _read.Font.FontSize;
            set => _style.Font.FontSize = value;
        }

        public XlUnderlineStyle Underline
        {
            // Only xlUnderlineStyleDouble gives an underline in this stub. Excel also draws
            // xlUnderlineStyleSingle, which gives none here.
            set => _style.Font.Underline = value == XlUnderlineStyle.xlUnderlineStyleDouble
                ? XLFontUnderlineValues.Double
                : XLFontUnderlineValues.None;
        }
    }

    public class Borders
    {
        private readonly IXLRange _range;

        internal Borders(IXLRange range)
        {
            _range = range;
        }

        public Border this[XlBordersIndex index] => new Border(_range, index);

        /// <summary>
        /// Any weight other than xlThick, such as xlMedium or xlHairline, becomes thin here,
        /// whereas Excel keeps each weight.
        /// </summary>
        internal static XLBorderStyleValues ToBorderStyle(XlBorderWeight weight) =>
            weight == XlBorderWeight.xlThick ? XLBorderStyleValues.Thick : XLBorderStyleValues.Thin;
    }

    public class Border
    {
        private readonly IXLRange _range;
        private readonly XlBordersIndex _index;

        internal Border(IXLRange range, XlBordersIndex index)
        {
            _range = range;
            _index = index;
        }

        /// <summary>The weight of this edge of the range.</summary>
        public XlBorderWeight Weight
        {
            set
            {
                var style = Borders.ToBorderStyle(value);
                switch (_index)
                {
                    case XlBordersIndex.xlEdgeTop:
                        _range.FirstRow().Style.Border.TopBorder = style;
                        break;
                    case XlBordersIndex.xlEdgeBottom:
                        _range.LastRow().Style.Border.BottomBorder = style;
                        break;
                    // Every edge other than top and bottom, including xlEdgeRight and the inside
                    // edges, sets the left border of the first column here, unlike Excel.
                    default:
                        _range.FirstColumn().Style.Border.LeftBorder = style;
                        break;
                }
            }
        }
    }

    public class Validation
    {
        private readonly IXLRange _range;

        internal Validation(IXLRange range)
        {
            _range = range;
        }

        /// <summary>xlValidateList: a dropdown of the comma-separated items of Formula1.</summary>
        public void Add(XlDVType Type, XlDVAlertStyle AlertStyle, XlFormatConditionOperator Operator, string Formula1)
        {
            // Type, AlertStyle and Operator are ignored: this stub always makes a list with a stop
            // alert.
            var validation = _range.CreateDataValidation();
            validation.List($"\"{Formula1}\"", true);
            validation.ErrorStyle = XLErrorStyle.Stop;
        }
    }

    public class FormatConditions
    {
        private readonly Range _range;

        internal FormatConditions(Range range)
        {
            _range = range;
        }

        /// <summary>xlExpression: the format applies where the formula Formula1 is true.</summary>
        public FormatCondition Add(XlFormatConditionType Type, XlFormatConditionOperator Operator, string Formula1)
        {
            // Type and Operator are ignored; the condition is always a formula expression.
            return new FormatCondition(_range.XL.AddConditionalFormat().WhenIsTrue(Formula1.TrimStart('=')));
        }

        public void Delete()
        {
            var range = _range.XL;
            _range.Worksheet.XL.ConditionalFormats.Remove(format => format.Ranges.Any(r => r.Intersects(range)));
        }
    }

    public class FormatCondition
    {
        internal FormatCondition(IXLStyle style)
        {
            Font = new Font(style, style);
            Interior = new Interior(style, style);
        }

        public Font Font { get; }

        public Interior Interior { get; }
    }
}
