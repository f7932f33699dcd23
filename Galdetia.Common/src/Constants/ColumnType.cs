namespace Galdetia.Common.Constants
{
    /// <summary>
    /// The kind of grid column a property is shown in; the other names are the same kinds as the
    /// screens call them.
    /// </summary>
    public enum ColumnType
    {
        Label = 0,
        Number = 1,
        Date = 2,
        CheckBox = 3,
        Template = 4,
        Text = Label,
        String = Label,
        TextBox = Label,
        DraradorEntry = Label,
        Decimal = Number,
        DraradorDate = Date
    }
}
