/*
 * Stand-in for IPAddressControlLib.IPAddressControl, the address-entry control that the discovery
 * dialog uses for the start and end of a range. The real control is not served by any registry;
 * this one is a plain text box holding the dotted address, with the two extra properties that the
 * dialog's designer code sets.
 */
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
        /// <summary>
        /// Whether Tab moves between the four octets; a single text box has no octets to move
        /// between, so the value is only kept.
        /// </summary>
        public bool AllowInternalTab { get; set; }

        /// <summary>
        /// Whether the height follows the font; kept as set.
        /// </summary>
        public bool AutoHeight { get; set; }

        /// <summary>
        /// The dotted address. "..." is the text of an address whose four octets are all empty, so
        /// it shows as an empty box.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value == "..." ? "" : value; }
        }
    }
}
