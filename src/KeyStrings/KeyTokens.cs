/*
 * Defines the bracketed text tokens that name keyboard keys and a few input actions as string
 * constants in one static class, so every user of these tokens shares the same spelling. Named
 * keys are written in capitals inside square brackets, modifier keys come as separate press and
 * release tokens, and the ten digits are plain characters.
 */
using System.Windows.Forms;


namespace KeyStrings

{
    /// <summary>

    /// class containing consants used in interpreter engine

    /// </summary>

    internal static class KeyTokens

    {

        /// <summary>
        /// The literal characters $, [ and ] are each wrapped in a further pair of brackets. For
        /// example, the left bracket becomes the three characters [[] rather than a bare [.
        /// </summary>
        public const string DollarKey = "[$]";

        public const string LeftBracketKey = "[[]";

        public const string RightBracketKey = "[]]";

        public const string PrintScreenKey = "[PRINT SCREEN]";

        public const string BackspaceKey = "[BACKSPACE]";

        public const string TabKey = "[TAB]";

        public const string EnterKey = "[ENTER]";

        /// <summary>
        /// A mouse action written in the same bracketed form as the keys around it.
        /// </summary>
        public const string RightClickKey = "[RIGHT CLICK]";

        public const string PauseKey = "[PAUSE]";

        public const string CapsLockKey = "[CAPS LOCK]";

        public const string EscapeKey = "[ESC]";

        public const string HomeKey = "[HOME]";

        public const string PageUpKey = "[PAGE UP]";

        public const string PageDownKey = "[PAGE DOWN]";

        public const string EndKey = "[END]";

        public const string LeftArrowKey = "[LEFT ARROW]";

        public const string DownArrowKey = "[DOWN ARROW]";

        public const string RightArrowKey = "[RIGHT ARROW]";

        public const string UpArrowKey = "[UP ARROW]";

        public const string InsertKey = "[INSERT]";

        public const string DeleteKey = "[DELETE]";

        public const string F1Key = "[F1]";

        public const string F2Key = "[F2]";

        public const string F3Key = "[F3]";

        public const string F4Key = "[F4]";

        public const string F5Key = "[F5]";

        public const string F6Key = "[F6]";

        public const string F7Key = "[F7]";

        public const string F8Key = "[F8]";

        public const string F9Key = "[F9]";

        public const string F10Key = "[F10]";

        public const string F11Key = "[F11]";

        public const string F12Key = "[F12]";

        public const string NumLockKey = "[NUM LOCK]";

        public const string ScrollLockKey = "[SCROLL LOCK]";

        /// <summary>
        /// Alt Gr, Alt, Shift, Ctrl and Win each have a separate UP and DOWN token rather than one
        /// token per key, so a press and its release are two distinct strings.
        /// </summary>
        public const string AltGrDownKey = "[ALT GR DOWN]";

        public const string AltGrUpKey = "[ALT GR UP]";

        public const string AltUpKey = "[ALT UP]";

        public const string AltDownKey = "[ALT DOWN]";

        public const string ShiftUpKey = "[SHIFT UP]";

        public const string ShiftDownKey = "[SHIFT DOWN]";

        public const string CtrlUpKey = "[CTRL UP]";

        public const string CtrlDownKey = "[CTRL DOWN]";

        public const string WinUpKey = "[WIN UP]";

        public const string WinDownKey = "[WIN DOWN]";

        /// <summary>
        /// Unlike the tokens above, the digits carry no brackets. Each constant is just the one
        /// character, and Digit0 comes last, after Digit9.
        /// </summary>
        public const string Digit1 = "1";

        public const string Digit2 = "2";

        public const string Digit3 = "3";

        public const string Digit4 = "4";

        public const string Digit5 = "5";

        public const string Digit6 = "6";

        public const string Digit7 = "7";

        public const string Digit8 = "8";

        public const string Digit9 = "9";

        public const string Digit0 = "0";

    }

}
