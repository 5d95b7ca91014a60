// Stand-in for FreeTextBoxControls.FreeTextBox, the rich-text editor control that no registry serves:
// a plain multi-line text box whose Text (HTML as typed) round-trips on postback.
using System.Web.UI.WebControls;

namespace FreeTextBoxControls
{
    public class FreeTextBox : TextBox
    {
        public FreeTextBox()
        {
            TextMode = TextBoxMode.MultiLine;
            Rows = 10;
            Columns = 60;
        }
    }
}
