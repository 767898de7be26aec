/*
 * Text formats for MyTextBox's Format property, such as Integer and Decimal.
 */
namespace MiniERP.Controls
{
    /// <summary>
    /// MyTextBox的文本格式
    /// </summary>
    public enum FormatType
    {
        Text,
        Integer,
        Decimal,
        Date,
        Time,
        DateTime
    }
}
