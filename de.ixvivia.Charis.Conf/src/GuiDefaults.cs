/*
 * Holds mutable process-wide layout defaults for margins, spacing and control sizes. The width
 * fields set from StringTextBoxWidth copy its value once at type initialisation, so changing it
 * later leaves them unchanged.
 */
namespace de.ixvivia.Charis.Conf;

public class GuiDefaults
{
    public static int Margin = 3;
    public static int VerticalSpacing = 4;
        
    public static int StringTextBoxWidth = 220;
    public static int KeyboardShortcutTextBoxWidth = StringTextBoxWidth;
    public static int EmailAdressTextBoxWidth = StringTextBoxWidth;
    public static int PhoneNumberTextBoxWidth = StringTextBoxWidth;
    public static int UrlTextBoxWidth = StringTextBoxWidth;
    public static int FileTextBoxWidth = StringTextBoxWidth;
    public static int ComboBoxWidth = StringTextBoxWidth;

    /// <summary>
    /// These fields have no initializer and stay 0 until they are assigned elsewhere.
    /// </summary>
    public static int TextBoxHeight;
    public static int IntegerTextBoxWidth;
    public static int RealTextBoxWidth;
    public static int DateTimeTextBoxWidth;
    public static int DateTextBoxWidth;
    public static int TimeTextBoxWidth;
    public static int GuidTextBoxWidth;
    public static int YesNoWidth;
        
    public static int ListViewColumnWidth = 50;
    public static int ImageFileWidth = 100;
    public static int ImageFileHeight = 100;
}
