/*
 * Represents one keyboard event that can be written to XML, and converts between such events and a
 * keystroke string of bracket tokens, $variables$ and plain characters, for example "ab[SHIFT
 * DOWN]c[ENTER]". Going from event to text, GetKeyChar turns a hooked key into a token or the
 * typed character. Going from text to events, PopulateKeysroke and InsertKeysrokeCommand take the
 * string apart from the front and build key-down and key-up events through FillKeystrokeData and
 * FillKeyEventStructure. PopulateKeysroke also splits the events at Enter and Tab tokens into
 * keystroke commands, whose parameters carry the event list serialized to XML. While parsing, the
 * instance doing the work (or a separate player instance) serves as scratch space for Key,
 * WinTitle, TimeSinceLastEvent and varName. Modifier state is carried from token to token in local
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using TA.Core.SystemVariables;
using TA.Core.TaskModel.VariableModel;
using TA.Core.Misc;
using TA.Core.TaskModel.CommandModel;
using TA.Core.TaskModel;

namespace TA.TaskMigration
{
    [Serializable()]
    public class KeyStrokeEvent : GlobalHook
    {
        /// <summary>
        /// VkKeyScanEx maps a character to a virtual-key code in the low byte and a shift state in
        /// the high byte (1 Shift, 2 Ctrl, 4 Alt) for the given layout. It returns -1 when no key
        /// in that layout types the character. The parsers use it to choose the key and modifiers
        /// for plain characters.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern short VkKeyScanEx(char ch, IntPtr dwhkl);

        /// <summary>
        /// GetKeyboardLayout(0) returns the input locale of the calling thread, so the character
        /// lookups follow the layout active on the thread that parses the string, not the layout of
        /// the target window.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern IntPtr GetKeyboardLayout(UInt32 idThread);

        /// <summary>
        /// Supplies the variable list that ISArrOrColumnTypeVar searches, and is handed on to every
        /// event created by FillKeyEventStructure. It stays null when the parameterless constructor
        /// is used.
        /// </summary>
        private ITask _task;
        /// <summary>
        /// Fields tagged XmlElement are written under the short element names given. The fields
        /// tagged XmlIgnore exist only in memory, so a deserialized event comes back without window
        /// data.
        /// </summary>
        [XmlElement("MT")]
        public MacroMouseEventType MacroEventType;
        /// <summary>
        /// Delay placed on key-down events, taken from the delay argument of the parser that built
        /// the event. Key-up events and modifier or Alt-Gr events built by PopulateKeysroke carry 0
        /// here.
        /// </summary>
        [XmlElement("TE")]
        public int TimeSinceLastEvent;
        /// <summary>
        /// Window index, image and title travel with the event in memory only. PopulateKeysroke
        /// sets WinInd on the parsing instance so the command builders can read it.
        /// </summary>
        [XmlIgnore]
        public string WinInd;
        [XmlIgnore]
        public string WinImageID;
        [XmlIgnore]
        public string WinTitle;
        [XmlIgnore]
        public System.Drawing.Image WinImage;

        /// <summary>
        /// isVariable and varName mark an event that stands for a variable reference rather than a
        /// key. Such an event has key code 0, which FillKeystrokeData turns into Keys.None, and it
        /// gets no matching key-up.
        /// </summary>
        [XmlElement("IV")]
        public Boolean isVariable;
        [XmlElement("VN")]
        public String varName;

        /// <summary>
        /// The character typed, serialized as KC through the Key property. It is '\0' for named
        /// tokens, modifier events and Alt-Gr events. Only the [[], []] and [$] tokens put a
        /// literal character here.
        /// </summary>
        private char _key;
        /// <summary>
        /// Raw hook data. Events built from text carry a newly constructed struct, or one from
        /// FillKeybordHookStruct(0) for variables. Their key identity is therefore in
        /// KeyData.KeyCode and Key rather than in vkCode.
        /// </summary>
        private KeyboardHookStruct _keyhookstruct;
        /// <summary>
        /// The WinForms key arguments that SetKeyStrokeData copies into KeyData.
        /// </summary>
        private KeyEventArgs _keystrokeEvents;
        /// <summary>
        /// Key code plus the Ctrl, Shift and Alt flags. GetKeyEvent and GetKeyChar dereference it,
        /// so it must be set before either is called.
        /// </summary>
        [XmlElement("KD")]
        public KeystrokeData KeyData;
        /// <summary>
        /// The field is private, so XmlIgnore has no effect on it. The public IsBulkEdit property
        /// carries no such attribute and is the member an XmlSerializer would write.
        /// </summary>
        [XmlIgnore]
        private bool _isBulkEdit;
        /// <summary>
        /// Binds the event to a task so ISArrOrColumnTypeVar can look up its variables, and so
        /// events created through FillKeyEventStructure share the same task.
        /// </summary>
        public KeyStrokeEvent(ITask task)
        {
            _task = task;
        }

        /// <summary>
        /// Parameterless form, which XmlSerializer needs to rebuild events. _task stays null, so
        /// variable lookups in ISArrOrColumnTypeVar end in their catch and return empty text.
        /// </summary>
        public KeyStrokeEvent()
        {
        }

        [XmlElement("KC")]
        public Char Key
        {
            set { _key = value; }
            get { return _key; }
        }

        /// <summary>
        /// Not serialized. GetKeyEvent, IsSplitKeyEvent and GetKeyChar read vkCode from it, so they
        /// describe hooked input, not events parsed from text.
        /// </summary>
        [XmlIgnore]
        public KeyboardHookStruct KeyHookStruct
        {
            set { _keyhookstruct = value; }
            get { return _keyhookstruct; }
        }

        /// <summary>
        /// Not serialized. It must be set before SetKeyStrokeData runs, because that method reads
        /// its Alt, Shift, Control and KeyCode members.
        /// </summary>
        [XmlIgnore]
        public KeyEventArgs KeyStrokeEvents
        {
            set { _keystrokeEvents = value; }
            get { return _keystrokeEvents; }
        }

        public Boolean IsBulkEdit
        {
            set
            {
                _isBulkEdit = value;
            }
            get
            {
                return _isBulkEdit;
            }
        }
        /// <summary>
        /// converts to an actual KeyEventArgs 
        /// </summary>
        public KeyEventArgs GetKeyEvent()
        {
            // ORs the hooked virtual-key code with the modifier bits taken from KeyData. For
            // example, vkCode 65 (A) with Shift set gives Keys.A | Keys.Shift, that is 65 +
            // 0x10000. Ctrl and Alt add 0x20000 and 0x40000 in the same way.
            return new KeyEventArgs(
                (Keys)(KeyHookStruct.vkCode |
                ((KeyData.Control) ? (int)Keys.Control : 0) |
                ((KeyData.Shift) ? (int)Keys.Shift : 0) |
                ((KeyData.Alt) ? (int)Keys.Alt : 0)
                ));
        }

        public void SetKeyStrokeData()
        {
            // Replaces KeyData with a new object rather than editing the old one, so earlier
            // references to the old KeyData keep their values. KeyCode comes from
            // KeyEventArgs.KeyCode, which holds no modifier bits.
            this.KeyData = new KeystrokeData
            {
                Alt = this.KeyStrokeEvents.Alt,
                Shift = this.KeyStrokeEvents.Shift,
                Control = this.KeyStrokeEvents.Control,
                KeyCode = this.KeyStrokeEvents.KeyCode
            };
        }

        /// <summary>
        /// Determines whether this keyboard action is a Return or Tab key.
        /// </summary>
        public Boolean IsSplitKeyEvent()
        {
            // Tests vkCode against Keys.Return (13), which has the same value as Keys.Enter, and
            // then against Keys.Tab (9). KeyData is not consulted, so Shift+Tab also counts as a
            // split key.
            if (KeyHookStruct.vkCode == Convert.ToInt16(Keys.Return))
                return true;

            if (KeyHookStruct.vkCode == Convert.ToInt16(Keys.Tab))
                return true;
            return false;
        }

        public int GetKeyFromChar(string ch, Boolean keyDownStatus)
        {
            // Maps a bracket token to the virtual-key code to send. Matching is exact and
            // case-sensitive, so "[enter]" matches nothing. keyDownStatus is not read.
            switch (ch)
            {
                // [$] returns only the digit-4 key. The Shift needed to type '$' is not part of
                // the returned code.
                case KeyTokens.Dollar: return Convert.ToInt32(Keys.D4);
                case KeyTokens.OpenBracket: return Convert.ToInt32(Keys.OemOpenBrackets);
                case KeyTokens.CloseBracket: return Convert.ToInt32(Keys.OemCloseBrackets);
                // Each UP and DOWN pair returns the same left-hand key. Whether the key is pressed
                // or released is settled by the caller, not here.
                case "[ALT UP]": return Convert.ToInt32(Keys.LMenu);
                case "[ALT DOWN]": return Convert.ToInt32(Keys.LMenu);
                case "[SHIFT UP]": return Convert.ToInt32(Keys.LShiftKey);
                case "[SHIFT DOWN]": return Convert.ToInt32(Keys.LShiftKey);
                case "[CTRL UP]": return Convert.ToInt32(Keys.LControlKey);
                case "[CTRL DOWN]": return Convert.ToInt32(Keys.LControlKey);
                case "[WIN DOWN]": return Convert.ToInt32(Keys.LWin);
                case "[WIN UP]": return Convert.ToInt32(Keys.LWin);
                case "[PRINT SCREEN]": return Convert.ToInt32(Keys.Snapshot);
                case "[BACKSPACE]": return Convert.ToInt32(Keys.Back);
                case "[TAB]": return Convert.ToInt32(Keys.Tab);
                case "[ENTER]": return Convert.ToInt32(Keys.Enter);
                case "[APP]": return Convert.ToInt32(Keys.Apps);
                case "[PAUSE]": return Convert.ToInt32(Keys.Pause);
                case "[CAPS LOCK]": return Convert.ToInt32(Keys.Capital);
                case "[ESC]": return Convert.ToInt32(Keys.Escape);
                case "[HOME]": return Convert.ToInt32(Keys.Home);
                case "[PAGE UP]": return Convert.ToInt32(Keys.Prior);
                case "[PAGE DOWN]": return Convert.ToInt32(Keys.Next);
                case "[END]": return Convert.ToInt32(Keys.End);
                case "[LEFT ARROW]": return Convert.ToInt32(Keys.Left);
                case "[DOWN ARROW]": return Convert.ToInt32(Keys.Down);
                case "[RIGHT ARROW]": return Convert.ToInt32(Keys.Right);
                case "[UP ARROW]": return Convert.ToInt32(Keys.Up);
                case "[INSERT]": return Convert.ToInt32(Keys.Insert);
                case "[DELETE]": return Convert.ToInt32(Keys.Delete);
                case "[F1]": return Convert.ToInt32(Keys.F1);
                case "[F2]": return Convert.ToInt32(Keys.F2);
                case "[F3]": return Convert.ToInt32(Keys.F3);
                case "[F4]": return Convert.ToInt32(Keys.F4);
                case "[F5]": return Convert.ToInt32(Keys.F5);
                case "[F6]": return Convert.ToInt32(Keys.F6);
                case "[F7]": return Convert.ToInt32(Keys.F7);
                case "[F8]": return Convert.ToInt32(Keys.F8);
                case "[F9]": return Convert.ToInt32(Keys.F9);
                case "[F10]": return Convert.ToInt32(Keys.F10);
                case "[F11]": return Convert.ToInt32(Keys.F11);
                case "[F12]": return Convert.ToInt32(Keys.F12);
                case "[NUM LOCK]": return Convert.ToInt32(Keys.NumLock);
                case "[SCROLL LOCK]": return Convert.ToInt32(Keys.Scroll);
                // Both Alt-Gr tokens return -99, a value no other case gives. The parsers detect
                // these tokens by their text before they ever call here.
                case "[ALT GR DOWN]": return -99;
                case "[ALT GR UP]": return -99;
                default: break;
            }
            // Any other text, including a bare character or an empty string, returns 0.
            // PopulateKeysroke and PopulateForSpecialChar take 0 as an unknown token and abandon
            // the string.
            return 0;
        }

        /// <summary>
        /// Turns a typed character back into the character on its key when Shift was held, using
        /// the US-layout pairs below. For example, '!' gives '1', '{' gives '[', and letters swap
        /// case, so 'A' gives 'a'. Without Shift the character comes back unchanged.
        /// </summary>
        public char GetCharValue(char key, bool isShift)
        {
            // With Shift, returnChar starts as the input so that the listed symbols can overwrite
            // it. The default case hands that same input to SwapCharCase.
            char returnChar = '\0';
            if (isShift)
            {
                returnChar = key;
                switch (key)
                {
                    case '!':
                        {
                            returnChar = '1';
                            break;
                        }
                    case '@':
                        {
                            returnChar = '2';
                            break;
                        }
                    case '#':
                        {
                            returnChar = '3';
                            break;
                        }
                    case '$':
                        {
                            returnChar = '4';
                            break;
                        }
                    case '%':
                        {
                            returnChar = '5';
                            break;
                        }
                    case '^':
                        {
                            returnChar = '6';
                            break;
                        }
                    case '&':
                        {
                            returnChar = '7';
                            break;
                        }
                    case '*':
                        {
                            returnChar = '8';
                            break;
                        }
                    case '(':
                        {
                            returnChar = '9';
                            break;
                        }
                    case ')':
                        {
                            returnChar = '0';
                            break;
                        }
                    case '_':
                        {
                            returnChar = '-';
                            break;
                        }
                    case '+':
                        {
                            returnChar = '=';
                            break;
                        }
                    case '{':
                        {
                            returnChar = '[';
                            break;
                        }
                    case '}':
                        {
                            returnChar = ']';
                            break;
                        }
                    case '|':
                        {
                            returnChar = '\\';
                            break;
                        }
                    case ':':
                        {
                            returnChar = ';';
                            break;
                        }
                    case '\"':
                        {
                            returnChar = '\'';
                            break;
                        }
                    case '<':
                        {
                            returnChar = ',';
                            break;
                        }
                    case '>':
                        {
                            returnChar = '.';
                            break;
                        }
                    case '?':
                        {
                            returnChar = '/';
                            break;
                        }
                    case '~':
                        {
                            returnChar = '`';
                            break;
                        }
                    // Every character not listed goes through SwapCharCase, which returns '\0' for
                    // anything but an ASCII letter. So with Shift held, '5' or 'é' comes back as
                    // '\0'.
                    default:
                        {
                            returnChar = SwapCharCase(returnChar);
                            break;
                        }
                }
            }
            else
                return key;
            return returnChar;
        }

        /// <summary>
        /// Flips the case of an ASCII letter by moving it 32 code points. 'A' (65) becomes 'a'
        /// (97), and 'z' (122) becomes 'Z' (90). Anything outside 65–90 and 97–122 gives '\0'.
        /// </summary>
        private char SwapCharCase(char c)
        {
            char swappedChar = '\0';
            if (c > 64 && c < 91)
            {
                swappedChar = (char)(c + 32);
            }
            else
            {
                if (c > 96 && c < 123)
                {
                    swappedChar = (char)(c - 32);
                }
            }
            return swappedChar;
        }
        /// <summary>
        /// Renders the hooked key as text for the keystroke string, and keyDownStatus picks which
        /// table applies. On key-down it returns a token for a named key, or otherwise the typed
        /// character from GetCharValue. On key-up it returns only modifier UP tokens and
        /// numeric-keypad digits.
        /// </summary>
        public string GetKeyChar(Boolean keyDownStatus)
        {
            if (keyDownStatus)
            {
                switch (KeyHookStruct.vkCode)
                {
                    case (int)Keys.Back: return "[BACKSPACE]";
                    case (int)Keys.Tab: return "[TAB]";
                    case (int)Keys.Enter: return "[ENTER]";
                    case (int)Keys.Pause: return "[PAUSE]";
                    case (int)Keys.Capital: return "[CAPS LOCK]";
                    case (int)Keys.Escape: return "[ESC]";
                    case (int)Keys.Prior: return "[PAGE UP]";
                    case (int)Keys.Next: return "[PAGE DOWN]";
                    case (int)Keys.End: return "[END]";
                    case (int)Keys.Home: return "[HOME]";
                    case (int)Keys.Left: return "[LEFT ARROW]";
                    case (int)Keys.Up: return "[UP ARROW]";
                    case (int)Keys.Right: return "[RIGHT ARROW]";
                    case (int)Keys.Down: return "[DOWN ARROW]";
                    case (int)Keys.Snapshot: return "[PRINT SCREEN]";
                    case (int)Keys.Insert: return "[INSERT]";
                    case (int)Keys.Delete: return "[DELETE]";
                    // The 4 key with Shift is written as [$], because a bare '$' opens a variable
                    // when PopulateKeysroke reads the text. Without Shift it breaks out of the
                    // switch to the plain-character path below.
                    case (int)Keys.D4:
                        {
                            if (KeyData.Shift)
                                return "[$]";
                            break;
                        }
                    // Left and right variants collapse into one token. Parsing that token back
                    // through GetKeyFromChar yields the left-hand key.
                    case (int)Keys.LWin:
                    case (int)Keys.RWin: return "[WIN DOWN]";
                    case (int)Keys.Apps: return "[APP]";
                    case (int)Keys.F1: return "[F1]";
                    case (int)Keys.F2: return "[F2]";
                    case (int)Keys.F3: return "[F3]";
                    case (int)Keys.F4: return "[F4]";
                    case (int)Keys.F5: return "[F5]";
                    case (int)Keys.F6: return "[F6]";
                    case (int)Keys.F7: return "[F7]";
                    case (int)Keys.F8: return "[F8]";
                    case (int)Keys.F9: return "[F9]";
                    case (int)Keys.F10: return "[F10]";
                    case (int)Keys.F11: return "[F11]";
                    case (int)Keys.F12: return "[F12]";
                    // The bracket keys come back as the bare characters '[' and ']', not as the
                    // [[] and []] tokens that GetKeyFromChar reads.
                    case (int)Keys.OemOpenBrackets: return "[";
                    case (int)Keys.OemCloseBrackets: return "]";
                    case (int)Keys.NumLock: return "[NUM LOCK]";
                    case (int)Keys.Scroll: return "[SCROLL LOCK]";
                    case (int)Keys.LMenu:
                    case (int)Keys.RMenu: return "[ALT DOWN]";
                    case (int)Keys.LShiftKey:
                    case (int)Keys.RShiftKey: return "[SHIFT DOWN]";
                    case (int)Keys.LControlKey:
                    case (int)Keys.RControlKey: return "[CTRL DOWN]";
                    // OemPipe has no token of its own and shares the default case, so its text
                    // comes from GetCharValue.
                    case (int)Keys.OemPipe:
                    default:
                        break;
                }
                // Reached by letters, digits, numeric-keypad keys and every other unnamed key on
                // the way down. The text comes from the stored Key character and KeyData.Shift,
                // not from vkCode.
                return GetCharValue(this.Key, this.KeyData.Shift).ToString();
            }
            else
            {
                switch (KeyHookStruct.vkCode)
                {
                    case (int)Keys.LMenu:
                    case (int)Keys.RMenu: return "[ALT UP]";
                    case (int)Keys.LShiftKey:
                    case (int)Keys.RShiftKey: return "[SHIFT UP]";
                    case (int)Keys.LControlKey:
                    case (int)Keys.RControlKey: return "[CTRL UP]";
                    case (int)Keys.LWin:
                    case (int)Keys.RWin: return "[WIN UP]";
                    // On key-up the numeric-keypad digits also produce their digit, taken from the
                    // virtual-key code rather than from the stored Key character.
                    case (int)Keys.NumPad0: return "0";
                    case (int)Keys.NumPad1: return "1";
                    case (int)Keys.NumPad2: return "2";
                    case (int)Keys.NumPad3: return "3";
                    case (int)Keys.NumPad4: return "4";
                    case (int)Keys.NumPad5: return "5";
                    case (int)Keys.NumPad6: return "6";
                    case (int)Keys.NumPad7: return "7";
                    case (int)Keys.NumPad8: return "8";
                    case (int)Keys.NumPad9: return "9";

                }
            }
            // Only the key-up path gets here, since the key-down path always returns above. Any
            // key-up other than a modifier or keypad digit gives empty text.
            return string.Empty;
        }

        /// <summary>
        /// Returns the same text as KeyTokens.Enter, which GetKeyFromChar maps to Keys.Enter.
        /// </summary>
        public string GetEnterKey()
        {
            return "[ENTER]";
        }

        /// <summary>
        /// Returns the same text as KeyTokens.Tab, which GetKeyFromChar maps to Keys.Tab.
        /// </summary>
        public string GetTabKey()
        {
            return "[TAB]";
        }

        /// <summary>
        /// Checks, like balanced brackets, that every DOWN token starting with "[" + key is closed
        /// by a later non-DOWN token with the same start. Example with key SHIFT: "[SHIFT
        /// DOWN]a[SHIFT UP]" pushes, pops and ends empty, so it returns true. A leading "[SHIFT
        /// UP]" returns false at once, and an unclosed DOWN returns false. An empty string returns
        /// true.
        /// </summary>
        public bool CheckKeySequence(string s, string key)
        {
            Stack<string> stack = new Stack<string>();
            string rest = s;
            while (rest.Length > 0)
            {
                // The search is a prefix match, so key "ALT" also catches [ALT GR DOWN] and [ALT
                // GR UP].
                int idx = rest.IndexOf("[" + key);
                if (idx == -1)
                {
                    // No further token with this prefix: the result is true only if every DOWN has
                    // been closed.
                    if (stack.Count == 0)
                        return true;
                    else
                        return false;
                }

                rest = rest.Substring(idx);
                string token = rest.Substring(0, rest.IndexOf("]") + 1);
                if (token.Contains("DOWN"))
                {
                    stack.Push("DOWN");
                }
                else
                {
                    // An UP, or any non-DOWN token, with no open DOWN fails immediately.
                    if (stack.Count != 0)
                        stack.Pop();
                    else
                        return false;
                }
                // rest begins with the token at this point, so IndexOf(token) is 0 and this step
                // simply skips past it.
                rest = rest.Substring(rest.IndexOf(token) + token.Length);
            }

            // Reached when the text ran out exactly at the end of a token. Any DOWN still open
            // makes the sequence unbalanced.
            if (stack.Count > 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Parses keystring into key events and fills keystroke commands from them. Bracket tokens
        /// such as [ENTER] or [[], variables written as $name$, and plain characters are read left
        /// to right. Each Enter or Tab token closes a new command built by ValidateAndAddCommand.
        /// Returns "1" with icmds set. Returns "" with icmds null on an unknown token, a '[' with
        /// no ']' after it, or a '$' with no closing '$'.
        /// </summary>
        public string PopulateKeysroke(string keystring, string wTitle, String wind, ICommand mycmd, int Indx, bool isEncrypt, int delayPerChar, int diffInDelay, out ICommand[] icmds)
        {
            Boolean isModified = mycmd.IsModified;
            // Three flag sets. isShiftDown and its siblings are per-character scratch.
            // isPrev...Down remember a modifier held by an earlier token and are applied to later
            // plain characters. isCurrent...Up are the values passed as the Ctrl, Shift and Alt
            // flags of token events.
            Boolean isShiftDown;
            Boolean isAltDown;
            Boolean isCtrlDown;
            isShiftDown = isAltDown = isCtrlDown = false;

            Boolean isPrevShiftDown;
            Boolean isPrevAltDown;
            Boolean isPrevCtrlDown;
            isPrevShiftDown = isPrevAltDown = isPrevCtrlDown = false;

            Boolean isCurrentShiftUp;
            Boolean isCurrentAltUp;
            Boolean isCurrentCtrlUp;
            isCurrentShiftUp = isCurrentAltUp = isCurrentCtrlUp = false;

            // Collects the events of the command being built. It is replaced by a new list after
            // each split, so each command serializes only its own events.
            List<KeyStrokeEvent> _keystrokesEvents = new List<KeyStrokeEvent>();
            icmds = null;

            KeyboardHookStruct khs;
            KeystrokeData KeyData;
            String mCh = "";
            String tempkeystring;
            String strEventData = "";
            int keyCode, len;
            // Sums delayPerChar over the key-down events since the last split and becomes that
            // command's wait delay. For "ab[ENTER]" with delayPerChar 50 it reaches 150 before the
            // split.
            int totalTimeSinceLastEvent = 0;
            bool isVar = false;
            // endsCommand is set by an Enter, LineFeed or Tab key code and triggers a split once
            // the current token's events have been added. hasPendingData records whether anything
            // has been read since the last split.
            bool endsCommand = false;
            bool hasPendingData = false;
            var lstComds = new List<ICommand>();
            tempkeystring = keystring;
            // Set on this instance because the FillKeyEventStructure calls below take WinInd from
            // here, and both command builders read it for WindowParameterName.
            WinInd = wind;
            // Each pass consumes one token, one variable or one character from the front of
            // tempkeystring. Every branch has to shorten the string or return, or the loop would
            // not end.
            while (tempkeystring.Length > 0)
            {
                endsCommand = false;
                // khs and KeyData start fresh on each pass, so a character above 255, which skips
                // the layout lookup, keeps an empty KeystrokeData.
                khs = new KeyboardHookStruct();
                KeyData = new KeystrokeData();

                // A leading '[' opens a bracket token. If no ']' appears anywhere after it, the
                // whole string fails with "".
                if (tempkeystring.Substring(0, 1) == "[")
                {

                    // The front character is already '[', so this keeps the whole string. The
                    // token itself is cut out below.
                    tempkeystring = tempkeystring.Substring(tempkeystring.IndexOf('['));
                    if (tempkeystring.Contains("]"))
                    {
                        try
                        {
                            len = tempkeystring.IndexOf(']');
                            // In "[]]" the first ']' is the key itself: the token ends at the next one.
                            if (len == 1) len = tempkeystring.IndexOf(']', 2);
                            mCh = tempkeystring.Substring(0, len + 1);
                            // The Alt-Gr tokens, in any case, take this path instead of the key
                            // table: Alt-Gr is LAlt with LControl, pressed for [ALT GR DOWN] and
                            // released for [ALT GR UP].
                            if (mCh.ToLower().Contains(KeyTokens.AltGrDown.ToLower()) || mCh.ToLower().Contains(KeyTokens.AltGrUp.ToLower()))
                            {

                                if (mCh.ToLower().Contains(KeyTokens.AltGrDown.ToLower()))
                                {
                                    // The press adds two KeyDown events with Key '\0' and no
                                    // delay. It also sets isPrevAltDown and isPrevCtrlDown, so
                                    // plain characters typed before the release carry both Alt and
                                    // Ctrl.
                                    int key = GetKeyFromChar("LAlt", true);
                                    isPrevAltDown = true;
                                    isCurrentAltUp = false;
                                    KeyData = FillKeystrokeData(key, isCurrentCtrlUp, isCurrentShiftUp, isCurrentAltUp);
                                    Key = '\0';
                                    WinTitle = wTitle;
                                    TimeSinceLastEvent = 0;
                                    _keystrokesEvents.Add(FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyDown, Key, TimeSinceLastEvent, isVar, string.Empty, WinInd, WinTitle));

                                    key = GetKeyFromChar("LControlKey", true);
                                    isPrevCtrlDown = true;
                                    isCurrentCtrlUp = false;
                                    KeyData = FillKeystrokeData(key, isCurrentCtrlUp, isCurrentShiftUp, isCurrentAltUp);
                                    Key = '\0';
                                    WinTitle = wTitle;
                                    TimeSinceLastEvent = 0;
                                    _keystrokesEvents.Add(FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyDown, Key, TimeSinceLastEvent, isVar, string.Empty, WinInd, WinTitle));
                                }

                                if (mCh.ToLower().Contains(KeyTokens.AltGrUp.ToLower()))
                                {
                                    // The release adds two KeyUp events in the same order and
                                    // clears the held flags. isCurrentAltUp and isCurrentCtrlUp
                                    // become true, and from then on they appear as the Alt and
                                    // Control flags of these and all later token events.
                                    int key = GetKeyFromChar("LAlt", true);
                                    isPrevAltDown = false;
                                    isCurrentAltUp = true;
                                    KeyData = FillKeystrokeData(key, isCurrentCtrlUp, isCurrentShiftUp, isCurrentAltUp);
                                    Key = '\0';
                                    WinTitle = wTitle;
                                    TimeSinceLastEvent = 0;
                                    _keystrokesEvents.Add(FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyUp, Key, TimeSinceLastEvent, isVar, string.Empty, WinInd, WinTitle));

                                    key = GetKeyFromChar("LControlKey", true);
                                    isPrevCtrlDown = false;
                                    isCurrentCtrlUp = true;
                                    KeyData = FillKeystrokeData(key, isCurrentCtrlUp, isCurrentShiftUp, isCurrentAltUp);
                                    Key = '\0';
                                    WinTitle = wTitle;
                                    TimeSinceLastEvent = 0;
                                    _keystrokesEvents.Add(FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyUp, Key, TimeSinceLastEvent, isVar, string.Empty, WinInd, WinTitle));
                                }

                                // When a lone '[' is all that follows the Alt-Gr token, it is
                                // skipped together with the token and produces no event.
                                if (tempkeystring.Substring(len + 1).Equals("["))
                                {
                                    tempkeystring = tempkeystring.Substring(tempkeystring.IndexOf(']') + 2);
                                }
                                else
                                {
                                    tempkeystring = tempkeystring.Substring(tempkeystring.IndexOf(']') + 1);
                                }
                            }
                            else
                            {
                                // Every other token must appear in the GetKeyFromChar table. A 0
                                // result abandons the whole string with "" and icmds left null.
                                keyCode = GetKeyFromChar(mCh, true);
                                if (keyCode == 0)
                                {
                                    return "";
                                }

                                // Enter, LineFeed and Tab key codes close the current command once
                                // this token's own events are in the list.
                                if (keyCode == (int)Keys.Enter || keyCode == (int)Keys.LineFeed || keyCode == (int)Keys.Tab)
                                {
                                    endsCommand = true;
                                }
                                // The token is consumed before its events are built, so the
                                // remainder no longer starts with it.
                                tempkeystring = tempkeystring.Substring(len + 1);


                                // Entered for [APP] and for the L-prefixed UP tokens, compared
                                // without regard to case. Inside, exact-case comparisons decide
                                // which held flag changes and whether a KeyDown or a KeyUp is
                                // added.
                                if (mCh.ToLower().Contains("[APP]".ToLower()) || mCh.ToLower().Contains("[LSHIFT UP]".ToLower()) || mCh.ToLower().Contains("[LCTRL UP]".ToLower()) || mCh.ToLower().Contains("[LALT UP]".ToLower()) || mCh.ToLower().Contains("[LWIN UP]".ToLower()))
                                {
                                    if (mCh == "[LSHIFT DOWN]")
                                    {
                                        isPrevShiftDown = true;
                                        isCurrentShiftUp = false;
                                    }
                                    else if (mCh == "[LSHIFT UP]")
                                    {
                                        // An UP clears the held flag only when a matching DOWN set
                                        // it. An UP without one leaves both flags unchanged.
                                        if (isPrevShiftDown)
                                        {
                                            isPrevShiftDown = false;
                                            isCurrentShiftUp = true;
                                        }
                                    }

                                    if (mCh == "[LCTRL DOWN]")
                                    {
                                        isPrevCtrlDown = true;
                                        isCurrentCtrlUp = false;
                                    }
                                    else if (mCh == "[LCTRL UP]")
                                    {
                                        if (isPrevCtrlDown)
                                        {
                                            isPrevCtrlDown = false;
                                            isCurrentCtrlUp = true;
                                        }
                                    }

                                    if (mCh == "[LALT DOWN]")
                                    {
                                        isPrevAltDown = true;
                                        isCurrentAltUp = false;
                                    }
                                    else if (mCh == "[LALT UP]")
                                    {
                                        if (isPrevAltDown)
                                        {
                                            isPrevAltDown = false;
                                            isCurrentAltUp = true;
                                        }
                                    }

                                    KeyData = FillKeystrokeData(keyCode, isCurrentCtrlUp, isCurrentShiftUp, isCurrentAltUp);
                                    Key = '\0';
                                    WinTitle = wTitle;
                                    TimeSinceLastEvent = 0;
                                    // Only one event is added: a KeyDown for [APP] and the DOWN
                                    // spellings, or a KeyUp for the UP spellings. A spelling that
                                    // differs in case from these adds no event.
                                    if (mCh == "[APP]" || mCh == "[LSHIFT DOWN]"
                                        || mCh == "[LCTRL DOWN]" || mCh == "[LALT DOWN]")
                                    {
                                        _keystrokesEvents.Add(FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyDown, Key,
                                        TimeSinceLastEvent, isVar, string.Empty, WinInd, WinTitle));
                                    }
                                    else if (mCh == "[LSHIFT UP]" || mCh == "[LCTRL UP]"
                                        || mCh == "[LWIN UP]" || mCh == "[LALT UP]")
                                    {
                                        _keystrokesEvents.Add(FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyUp, Key,
                                        TimeSinceLastEvent, isVar, string.Empty, WinInd, WinTitle));
                                    }
                                }
                                else
                                {
                                    // Every other known token, such as [F5], [ENTER] or [SHIFT
                                    // DOWN], produces a full press: a KeyDown carrying the delay
                                    // and a KeyUp with 0. Only the bracket and dollar tokens set
                                    // Key, so their literal character travels with the event. All
                                    // others use '\0'.
                                    KeyData = FillKeystrokeData(keyCode, isCurrentCtrlUp, isCurrentShiftUp, isCurrentAltUp);
                                    if (mCh == "[[]")
                                    {
                                        Key = '[';
                                    }
                                    else if (mCh == "[]]")
                                    {
                                        Key = ']';
                                    }
                                    else if (mCh == "[$]")
                                        {
                                            Key = '$';
                                        }
                                    else
                                        {
                                            Key = '\0';
                                        }
                                    WinTitle = wTitle;
                                    TimeSinceLastEvent = delayPerChar;
                                    // Only positive delays are added to the command total. A
                                    // negative delayPerChar still goes on the event but not into
                                    // the sum.
                                    if (delayPerChar > 0)
                                    {
                                        totalTimeSinceLastEvent += delayPerChar;
                                    }
                                    _keystrokesEvents.Add(FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyDown, Key, TimeSinceLastEvent, isVar, string.Empty, WinInd, WinTitle));
                                    _keystrokesEvents.Add(FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyUp, Key, 0, isVar, string.Empty, WinInd, WinTitle));
                                }
                            }
                        }
                        catch
                        { }
                    }
                    else
                        return "";
                }
                else if (tempkeystring.Substring(0, 1) == "$")
                {
                    // before snapshots the string so that a '$' which consumed nothing, such as a
                    // lone '$' or one with no closing '$', is caught below and fails the parse.
                    String before = tempkeystring;
                    if (tempkeystring.Length > 1)
                    {
                        String temp;
                        temp = tempkeystring.Substring(tempkeystring.IndexOf('$') + 1);
                        if (temp.Contains("$"))
                        {
                            try
                            {
                                len = temp.IndexOf('$');
                                if (len != -1)
                                {
                                    // mCh keeps both dollar signs: for "$x$abc" it is "$x$", and
                                    // parsing resumes at "abc".
                                    mCh = "$" + temp.Substring(0, len + 1);
                                    temp = temp.Substring(temp.IndexOf('$') + 1);

                                    // A variable becomes a single KeyDown with key code 0,
                                    // isVariable true, varName set and the delay applied, with no
                                    // KeyUp. This instance's own varName is overwritten as well.
                                    khs = FillKeybordHookStruct(0);
                                    KeyData = FillKeystrokeData(0, false, false, false);

                                    Key = '\0';
                                    WinTitle = wTitle;
                                    varName = mCh;
                                    TimeSinceLastEvent = delayPerChar;
                                    if (delayPerChar > 0)
                                    {
                                        totalTimeSinceLastEvent += delayPerChar;
                                    }
                                    _keystrokesEvents.Add(FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyDown, Key,
                                                                                TimeSinceLastEvent, true, varName, WinInd,
                                                                                WinTitle));
                                    tempkeystring = temp;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    // Nothing was consumed, so the variable syntax was broken and the whole string
                    // fails.
                    if (tempkeystring == before)
                        return "";
                }
                else
                {
                    char c;

                    // A plain character. Its key comes from the current keyboard layout, and
                    // modifiers held by earlier DOWN tokens are added through the isPrev flags.
                    c = tempkeystring[0];
                    mCh = Convert.ToString(c);
                    Boolean isScanKeyDownCode;
                    isScanKeyDownCode = false;

                    isCtrlDown = isAltDown = isShiftDown = false;

                    int iCode = (int)c;
                    mCh = Convert.ToString(c);
                    // Only code points 0–255 are looked up. A higher character keeps the empty
                    // KeystrokeData and later gets a KeyDown but no KeyUp, with the character
                    // itself in Key.
                    if (iCode >= 0 && iCode <= 255)
                    {
                        if (isPrevShiftDown)
                        {
                            isShiftDown = true;
                        }
                        if (isPrevAltDown)
                        {
                            isAltDown = true;
                        }
                        if (isPrevCtrlDown)
                        {
                            isCtrlDown = true;
                        }

                        // st > 0 excludes -1, which VkKeyScanEx returns when no key in the layout
                        // types the character.
                        short st = VkKeyScanEx(c, GetKeyboardLayout(0));
                        if (st > 0)
                        {
                            // Shift-state bits 2 and 4 both set means Ctrl+Alt, the Alt-Gr
                            // combination: for example, '@' on a German layout is typed with
                            // Alt-Gr+Q. The low byte is the key, and both Ctrl and Alt are forced
                            // on.
                            if ((HiByte(st) & 6) == 6)
                            {
                                if (!isAltDown)
                                    isAltDown = true;
                                if (!isCtrlDown)
                                    isCtrlDown = true;
                                KeyData = FillKeystrokeData(st & 0xFF, isCtrlDown, isShiftDown, isAltDown);
                            }
                            else //Some special characters
                            {
                                // Any other shift state makes st exceed 255, as 'A' does on a US
                                // layout (0x0141). If st minus WM_KEYDOWN stays below 255, Shift
                                // is forced on with that code. Otherwise isScanKeyDownCode
                                // suppresses the KeyUp and KeyData stays empty.
                                if (st > 255)
                                {
                                    if ((st - WM_KEYDOWN) < 255)
                                    {
                                        if (!isShiftDown)
                                        {
                                            isShiftDown= true;
                                        }
                                        KeyData = FillKeystrokeData(st - WM_KEYDOWN, isCtrlDown,isShiftDown, isAltDown);
                                    }
                                    else
                                    {
                                        isScanKeyDownCode = true;
                                    }
                                }
                                else
                                {
                                    // No shift state: st is the key code itself, for example 65
                                    // for 'a' on a US layout.
                                    KeyData = FillKeystrokeData(st, isCtrlDown, isShiftDown, isAltDown);
                                }
                            }
                        }
                        else
                        {
                            // No key types this character in the current layout, so the key code
                            // is None and only the held modifier flags and Key describe it.
                            KeyData = FillKeystrokeData(0, isCtrlDown, isShiftDown, isAltDown);
                        }
                        
                    }
                    
                    isCtrlDown = isAltDown = isShiftDown = false;
                    // Key keeps the character itself, so it travels with the event even when the
                    // key code is None.
                    Key = c;
                    WinTitle = wTitle;
                    TimeSinceLastEvent = delayPerChar;
                    if (delayPerChar > 0)
                    {
                        totalTimeSinceLastEvent += delayPerChar;
                    }
                    _keystrokesEvents.Add(FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyDown, Key, TimeSinceLastEvent, isVar, string.Empty, WinInd, WinTitle));
                    // The KeyUp carries no delay. It is left out for characters above 255 and for
                    // the unresolved shift case.
                    if (iCode >= 0 && iCode <= 255 && !isScanKeyDownCode)
                    {
                        _keystrokesEvents.Add(FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyUp, Key, 0, isVar, string.Empty, WinInd, WinTitle));
                    }
                    if (tempkeystring.Length > 1)
                    {
                        tempkeystring = tempkeystring.Substring(1);
                    }
                    else
                    {
                        tempkeystring = "";
                    }
                }
                // Collects the text form of each piece, tokens and variables included. It becomes
                // the EventData parameter of the next command built.
                strEventData = strEventData + mCh;
                hasPendingData = true;
                // On a split, the pending events, text and delay go into a new command, and all
                // three restart empty.
                if (endsCommand)
                {
                    ValidateAndAddCommand(mycmd, wTitle, strEventData,_keystrokesEvents, isEncrypt, lstComds, totalTimeSinceLastEvent, diffInDelay);
                    strEventData = "";
                    hasPendingData = false;
                    endsCommand = false;
                    _keystrokesEvents = new List<KeyStrokeEvent>();
                    totalTimeSinceLastEvent = 0;
                }
            }

            // Text left after the last split becomes one more new command, but only if an earlier
            // split kept a command. Otherwise everything pending goes to mycmd below.
            if (hasPendingData && lstComds.Count > 0)
            {
                ValidateAndAddCommand(mycmd, wTitle, strEventData, _keystrokesEvents, isEncrypt, lstComds, totalTimeSinceLastEvent, diffInDelay);
                strEventData = "";
                hasPendingData = false;
                totalTimeSinceLastEvent = 0;
            }

            // No command was kept, either because the string had no Enter or Tab or because every
            // split command failed Validate. mycmd then receives whatever is still pending (after
            // a failed split, only the events since that split) and is returned even if its own
            // validation fails.
            if (lstComds == null || lstComds.Count <= 0)
            {
                GenerateKeystrokesCmd(mycmd, wTitle, strEventData, _keystrokesEvents, isEncrypt, lstComds, totalTimeSinceLastEvent, diffInDelay);
                lstComds.Add(mycmd);
                totalTimeSinceLastEvent = 0;
            }

            // icmds ends as an array of the kept commands in the order they were built.
            Array.Resize(ref icmds, lstComds.Count);
            icmds = lstComds.ToArray();

            return "1";
        }

        /// <summary>
        /// Same plain-character handling as the last branch of PopulateKeysroke, but events are
        /// built through _keyStrokeEventPlayer and added to the caller's list, and the remaining
        /// string is returned. The modifier flags arrive by value, so nothing set here reaches the
        /// caller. strEventData is not changed, and mCh receives the character.
        /// </summary>
        public string PopulateForNormalChar(string tempkeystring, Boolean isShiftDown, Boolean isAltDown, Boolean isCtrlDown,Boolean isPrevShiftDown, Boolean isPrevAltDown, Boolean isPrevCtrlDown
            , ref List<KeyStrokeEvent> _keystrokesEvents, ref KeyStrokeEvent _keyStrokeEventPlayer, string wTitle,ref string mCh, ref string strEventData, int delayPerChar)
        {
            KeyboardHookStruct khs;
            khs = new KeyboardHookStruct();
            KeystrokeData KeyData = new KeystrokeData();

            char c;
            bool isVar = false;

            c = tempkeystring[0];
            mCh = Convert.ToString(c);
            Boolean isScanKeyDownCode;
            isScanKeyDownCode = false;

            isCtrlDown = isAltDown = isShiftDown = false;

            int iCode = (int)c;
            mCh = Convert.ToString(c);

            // '[' is recorded in token form because a bare '[' opens a token when PopulateKeysroke
            // reads the text. The event itself still carries the bare character in Key.
            if (mCh.Equals("["))
            {
                mCh = "[[]";
            }

            if (iCode >= 0 && iCode <= 255)
            {
                if (isPrevShiftDown)
                {
                    isShiftDown = true;
                }
                if (isPrevAltDown)
                {
                    isAltDown = true;
                }
                if (isPrevCtrlDown)
                {
                    isCtrlDown = true;
                }
               
                // Same layout lookup, Alt-Gr test and shift handling as the plain-character branch
                // of PopulateKeysroke.
                short st = VkKeyScanEx(c, GetKeyboardLayout(0));
                if (st > 0)
                {
                    if ((HiByte(st) & 6) == 6)
                    {
                        if (!isAltDown)
                            isAltDown = true;
                        if (!isCtrlDown)
                            isCtrlDown = true;
                        KeyData = _keyStrokeEventPlayer.FillKeystrokeData(st & 0xFF, isCtrlDown, isShiftDown, isAltDown);
                    }
                    else //Some special characters
                    {
                        if (st > 255)
                        {
                            if ((st - WM_KEYDOWN) < 255)
                            {
                                if (!isShiftDown)
                                {
                                    isShiftDown = true;
                                }
                                KeyData = _keyStrokeEventPlayer.FillKeystrokeData(st - WM_KEYDOWN, isCtrlDown,
                                                                                  isShiftDown, isAltDown);
                            }
                            else
                            {
                                isScanKeyDownCode = true;
                            }
                        }
                        else
                        {
                            KeyData = _keyStrokeEventPlayer.FillKeystrokeData(st, isCtrlDown, isShiftDown, isAltDown);
                        }
                    }
                }
                else
                {
                    KeyData = _keyStrokeEventPlayer.FillKeystrokeData(0, isCtrlDown, isShiftDown, isAltDown);
                }

            }

            isCtrlDown = isAltDown = isShiftDown = false;
            _keyStrokeEventPlayer.Key = c;
            _keyStrokeEventPlayer.WinTitle = wTitle;
            _keyStrokeEventPlayer.TimeSinceLastEvent = delayPerChar;
            _keystrokesEvents.Add(_keyStrokeEventPlayer.FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyDown, _keyStrokeEventPlayer.Key, _keyStrokeEventPlayer.TimeSinceLastEvent, isVar, string.Empty, _keyStrokeEventPlayer.WinInd, _keyStrokeEventPlayer.WinTitle));
            if (iCode >= 0 && iCode <= 255 && !isScanKeyDownCode)
            {
                // Unlike PopulateKeysroke, this KeyUp repeats the KeyDown delay instead of using
                // 0.
                _keystrokesEvents.Add(_keyStrokeEventPlayer.FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyUp, _keyStrokeEventPlayer.Key, _keyStrokeEventPlayer.TimeSinceLastEvent, isVar, string.Empty, _keyStrokeEventPlayer.WinInd, _keyStrokeEventPlayer.WinTitle));
            }
            if (tempkeystring.Length > 1)
            {
                tempkeystring = tempkeystring.Substring(1);
            }
            else
            {
                tempkeystring = "";
            }
            return tempkeystring;
        }

        /// <summary>
        /// Bracket-token handling for InsertKeysrokeCommand: cuts one token from the front, adds
        /// its events through _keyStrokeEventPlayer and returns the rest. The modifier flags are
        /// passed by reference, so Alt-Gr and L-prefixed tokens affect later calls. On an unknown
        /// token or any exception, isErr is set and "" returned. Callers must check isErr, since ""
        /// also means the string was used up.
        /// </summary>
        public string PopulateForSpecialChar(string tempkeystring, ref Boolean isShiftDown, ref Boolean isAltDown, ref Boolean isCtrlDown, ref Boolean isPrevShiftDown, ref Boolean isPrevAltDown, ref Boolean isPrevCtrlDown
           , ref Boolean isCurrentCtrlUp, ref Boolean isCurrentShiftUp, ref Boolean isCurrentAltUp, ref List<KeyStrokeEvent> _keystrokesEvents, ref KeyStrokeEvent _keyStrokeEventPlayer
            , string wTitle, ref string mCh,  ref string strEventData, ref Boolean isErr, int delayPerChar)
        {
            int keyCode;
            try
            {
                int len;
                KeyboardHookStruct khs;
                khs = new KeyboardHookStruct();
                KeystrokeData KeyData;
                KeyData = new KeystrokeData();

                // The caller has already checked that a ']' follows the leading '['.
                tempkeystring = tempkeystring.Substring(tempkeystring.IndexOf('['));
                len = tempkeystring.IndexOf(']');
                // In "[]]" the first ']' is the key itself: the token ends at the next one.
                if (len == 1) len = tempkeystring.IndexOf(']', 2);
                mCh = tempkeystring.Substring(0, len + 1);
                // Alt-Gr handling matches PopulateKeysroke: two KeyDown events plus held Alt and
                // Ctrl on the press, and two KeyUp events on the release, all with Key '\0' and no
                // delay.
                if (mCh.ToLower().Contains(KeyTokens.AltGrDown.ToLower()) || mCh.ToLower().Contains(KeyTokens.AltGrUp.ToLower()))
                {

                    if (mCh.ToLower().Contains(KeyTokens.AltGrDown.ToLower()))
                    {
                        keyCode = GetKeyFromChar("LAlt", true);
                        isPrevAltDown = true;
                        isCurrentAltUp = false;
                        KeyData = _keyStrokeEventPlayer.FillKeystrokeData(keyCode, isCurrentCtrlUp, isCurrentShiftUp, isCurrentAltUp);
                        _keyStrokeEventPlayer.Key = '\0';
                        _keyStrokeEventPlayer.WinTitle = wTitle;
                        _keyStrokeEventPlayer.TimeSinceLastEvent = 0;
                        _keystrokesEvents.Add(_keyStrokeEventPlayer.FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyDown, _keyStrokeEventPlayer.Key, _keyStrokeEventPlayer.TimeSinceLastEvent, false, string.Empty, _keyStrokeEventPlayer.WinInd, _keyStrokeEventPlayer.WinTitle));

                        keyCode = GetKeyFromChar("LControlKey", true);
                        isPrevCtrlDown = true;
                        isCurrentCtrlUp = false;
                        KeyData = _keyStrokeEventPlayer.FillKeystrokeData(keyCode, isCurrentCtrlUp, isCurrentShiftUp, isCurrentAltUp);
                        _keyStrokeEventPlayer.Key = '\0';
                        _keyStrokeEventPlayer.WinTitle = wTitle;
                        _keyStrokeEventPlayer.TimeSinceLastEvent = 0;
                        _keystrokesEvents.Add(_keyStrokeEventPlayer.FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyDown, _keyStrokeEventPlayer.Key, _keyStrokeEventPlayer.TimeSinceLastEvent, false, string.Empty, _keyStrokeEventPlayer.WinInd, _keyStrokeEventPlayer.WinTitle));
                    }

                    if (mCh.ToLower().Contains(KeyTokens.AltGrUp.ToLower()))
                    {
                        keyCode = GetKeyFromChar("LAlt", true);
                        isPrevAltDown = false;
                        isCurrentAltUp = true;
                        KeyData = _keyStrokeEventPlayer.FillKeystrokeData(keyCode, isCurrentCtrlUp, isCurrentShiftUp, isCurrentAltUp);
                        _keyStrokeEventPlayer.Key = '\0';
                        _keyStrokeEventPlayer.WinTitle = wTitle;
                        _keyStrokeEventPlayer.TimeSinceLastEvent = 0;
                        _keystrokesEvents.Add(_keyStrokeEventPlayer.FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyUp, _keyStrokeEventPlayer.Key, _keyStrokeEventPlayer.TimeSinceLastEvent, false, string.Empty, _keyStrokeEventPlayer.WinInd, _keyStrokeEventPlayer.WinTitle));

                        keyCode = GetKeyFromChar("LControlKey", true);
                        isPrevCtrlDown = false;
                        isCurrentCtrlUp = true;
                        KeyData = _keyStrokeEventPlayer.FillKeystrokeData(keyCode, isCurrentCtrlUp, isCurrentShiftUp, isCurrentAltUp);
                        _keyStrokeEventPlayer.Key = '\0';
                        _keyStrokeEventPlayer.WinTitle = wTitle;
                        _keyStrokeEventPlayer.TimeSinceLastEvent = 0;
                        _keystrokesEvents.Add(_keyStrokeEventPlayer.FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyUp, _keyStrokeEventPlayer.Key, _keyStrokeEventPlayer.TimeSinceLastEvent, false, string.Empty, _keyStrokeEventPlayer.WinInd, _keyStrokeEventPlayer.WinTitle));
                    }

                    if (tempkeystring.Substring(len + 1).Equals("["))
                    {
                        tempkeystring = tempkeystring.Substring(tempkeystring.IndexOf(']') + 2);
                    }
                    else
                    {
                        tempkeystring = tempkeystring.Substring(tempkeystring.IndexOf(']') + 1);
                    }
                }
                else
                {
                    // An unknown token sets isErr. Unlike PopulateKeysroke, nothing here checks
                    // for Enter or Tab, so every event stays in one list.
                    keyCode = GetKeyFromChar(mCh, true);
                    if (keyCode == 0)
                    {
                        isErr = true;
                        return "";
                    }
                    tempkeystring = tempkeystring.Substring(len + 1);


                    if (mCh.ToLower().Contains("[APP]".ToLower()) || mCh.ToLower().Contains("[LSHIFT UP]".ToLower()) || mCh.ToLower().Contains("[LCTRL UP]".ToLower()) || mCh.ToLower().Contains("[LALT UP]".ToLower()) || mCh.ToLower().Contains("[LWIN UP]".ToLower()))
                    {
                        if (mCh == "[LSHIFT DOWN]")
                        {
                            isPrevShiftDown = true;
                            isCurrentShiftUp = false;
                        }
                        else if (mCh == "[LSHIFT UP]")
                        {
                            if (isPrevShiftDown)
                            {
                                isPrevShiftDown = false;
                                isCurrentShiftUp = true;
                            }
                        }

                        if (mCh == "[LCTRL DOWN]")
                        {
                            isPrevCtrlDown = true;
                            isCurrentCtrlUp = false;
                        }
                        else if (mCh == "[LCTRL UP]")
                        {
                            if (isPrevCtrlDown)
                            {
                                isPrevCtrlDown = false;
                                isCurrentCtrlUp = true;
                            }
                        }

                        if (mCh == "[LALT DOWN]")
                        {
                            isPrevAltDown = true;
                            isCurrentAltUp = false;
                        }
                        else if (mCh == "[LALT UP]")
                        {
                            if (isPrevAltDown)
                            {
                                isPrevAltDown = false;
                                isCurrentAltUp = true;
                            }
                        }

                        KeyData = _keyStrokeEventPlayer.FillKeystrokeData(keyCode, isCurrentCtrlUp, isCurrentShiftUp, isCurrentAltUp);
                        _keyStrokeEventPlayer.Key = '\0';
                        _keyStrokeEventPlayer.WinTitle = wTitle;
                        // Modifier token events here carry delayPerChar, whereas PopulateKeysroke
                        // gives them 0.
                        _keyStrokeEventPlayer.TimeSinceLastEvent = delayPerChar;
                        if (mCh == "[APP]" || mCh == "[LSHIFT DOWN]"
                            || mCh == "[LCTRL DOWN]" || mCh == "[LALT DOWN]")
                        {
                            _keystrokesEvents.Add(_keyStrokeEventPlayer.FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyDown, _keyStrokeEventPlayer.Key,
                            _keyStrokeEventPlayer.TimeSinceLastEvent, false, string.Empty, _keyStrokeEventPlayer.WinInd, _keyStrokeEventPlayer.WinTitle));
                        }
                        else if (mCh == "[LSHIFT UP]" || mCh == "[LCTRL UP]"
                            || mCh == "[LWIN UP]" || mCh == "[LALT UP]")
                        {
                            _keystrokesEvents.Add(_keyStrokeEventPlayer.FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyUp, _keyStrokeEventPlayer.Key,
                            _keyStrokeEventPlayer.TimeSinceLastEvent, false, string.Empty, _keyStrokeEventPlayer.WinInd, _keyStrokeEventPlayer.WinTitle));
                        }
                    }
                    else
                    {
                        // Known tokens give a KeyDown with the delay and a KeyUp with 0. Only [[],
                        // []] and [$] carry a literal Key.
                        KeyData = _keyStrokeEventPlayer.FillKeystrokeData(keyCode, isCurrentCtrlUp, isCurrentShiftUp, isCurrentAltUp);
                        if (mCh == "[[]")
                        {
                            _keyStrokeEventPlayer.Key = '[';
                        }
                        else if (mCh == "[]]")
                        {
                            _keyStrokeEventPlayer.Key = ']';
                        }
                        else if (mCh == "[$]")
                        {
                            _keyStrokeEventPlayer.Key = '$';
                        }
                        else
                        {
                            _keyStrokeEventPlayer.Key = '\0';
                        }
                        _keyStrokeEventPlayer.WinTitle = wTitle;
                        _keyStrokeEventPlayer.TimeSinceLastEvent = delayPerChar;
                        _keystrokesEvents.Add(_keyStrokeEventPlayer.FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyDown, _keyStrokeEventPlayer.Key,
                        _keyStrokeEventPlayer.TimeSinceLastEvent, false, string.Empty, _keyStrokeEventPlayer.WinInd, _keyStrokeEventPlayer.WinTitle));
                        _keystrokesEvents.Add(_keyStrokeEventPlayer.FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyUp, _keyStrokeEventPlayer.Key,
                        0, false, string.Empty, _keyStrokeEventPlayer.WinInd, _keyStrokeEventPlayer.WinTitle));
                    }
                }
            }
            catch (Exception )
            {
                // Exceptions from the cutting and parsing above become isErr, so
                // InsertKeysrokeCommand returns null instead of throwing.
                isErr= true;
                return string.Empty;
            }
            return tempkeystring;
        }

        /// <summary>
        /// Checks whether the text after the first '$' has the form name(index) followed by more
        /// text, where the name matches an array variable of the task or any system variable. On a
        /// match it returns that text through the character after ')', and also stores it in
        /// varName. Example: "$arr(1)$x" looks up "$arr]" and returns "$arr(1)$". Anything else,
        /// including a null task, returns empty text.
        /// </summary>
        public string ISArrOrColumnTypeVar(string tempkeystring)
        {
            if (tempkeystring.Length > 1)
            {
                String strVarstring;
                int closeParenIndex = 0; 
                strVarstring = tempkeystring.Substring(tempkeystring.IndexOf('$') + 1);
                if (strVarstring.Contains("("))  // check if there is a ( which will tell its array or column
                {
                    if (strVarstring.Contains(")")) // check if there is a ) which will tell its array or column
                    {
                        String lookupName = "$" + strVarstring.Substring(0, strVarstring.IndexOf('(')) + "]";
                        try
                        {
                            closeParenIndex = strVarstring.IndexOf(")"); 
                            if (closeParenIndex != -1)  //if array index exists
                            {
                                // A ')' in the last position leaves no character to keep after it,
                                // so that case is rejected.
                                if (closeParenIndex < strVarstring.Length - 1) // if there are more varables after closing ) brace
                                {
                                    foreach (IVariable mVar in _task.Variables)
                                    {
                                        if (mVar.Type.Equals(Variable.Types.ArrayVariable) && mVar.Name.ToLower().Equals(lookupName.ToLower()))
                                        {
                                            // The +2 keeps ')' and the one character after it.
                                            // With "arr(1)$x", ')' is at index 5 and the first 7
                                            // characters are kept.
                                            varName = "$" + strVarstring.Substring(0, strVarstring.IndexOf(")") + 2);
                                            return varName;
                                        }
                                    }
                                    // System variables are matched by name only, with no type
                                    // check.
                                    foreach (Category mCategory in Manager.Categories)
                                    {
                                        foreach (SystemVariable mVar in mCategory.Variables)
                                        {
                                            if (mVar.Name.ToLower().Equals(lookupName.ToLower()))
                                            {
                                                varName = "$" + strVarstring.Substring(0, strVarstring.IndexOf(")") + 2);
                                                return varName;
                                            }
                                        }
                                    }
                                    //we didn't find a matching array or column variable - must be another type
                                    return string.Empty; 
                                }
                                else
                                {
                                    return string.Empty;
                                }
                            }
                            else   
                            {
                                return string.Empty;
                            }
                           
                        }
                        catch (Exception) // unable to find a matching array/column variable
                        {
                            return string.Empty;
                        }
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Parses keystring into one flat list of events for insertion, with no splitting into
        /// commands. Tokens go through PopulateForSpecialChar and other characters through
        /// PopulateForNormalChar, with mDelay as the per-character delay. A '$' at the front of the
        /// remaining text, an unknown or unclosed token, or an exception returns null instead of a
        /// list.
        /// </summary>
        public List<KeyStrokeEvent> InsertKeysrokeCommand(string keystring, string wTitle, String wind, int mDelay)
        {
            Boolean isShiftDown;
            Boolean isAltDown;
            Boolean isCtrlDown;
            isShiftDown = isAltDown = isCtrlDown = false;

            Boolean isCurrentShiftUp;
            Boolean isCurrentAltUp;
            Boolean isCurrentCtrlUp;
            isCurrentShiftUp = isCurrentAltUp = isCurrentCtrlUp = false;

            Boolean isPrevShiftDown;
            Boolean isPrevAltDown;
            Boolean isPrevCtrlDown;
            isPrevShiftDown = isPrevAltDown = isPrevCtrlDown = false;

            List<KeyStrokeEvent> _keystrokesEvents = new List<KeyStrokeEvent>();
            // A fresh player instance bound to this task and stamped with wind and wTitle. The
            // helpers overwrite its Key, WinTitle and TimeSinceLastEvent for each event they
            // build.
            KeyStrokeEvent _keyStrokeEventPlayer = new KeyStrokeEvent(_task);
            KeyboardHookStruct khs;
            KeystrokeData KeyData;
            String mCh = "";
            String tempkeystring, temp;
            String strEventData = "";
            int len;
            Boolean errorInKeyString = false;
            _keyStrokeEventPlayer.WinInd = wind;
            _keyStrokeEventPlayer.WinTitle = wTitle;
            tempkeystring = keystring;
            // Each pass consumes one token or one character. The modifier flags persist across
            // passes, but only PopulateForSpecialChar can change them.
            while (tempkeystring.Length > 0)
            {
                Boolean isKnownVariable = false;
                khs = new KeyboardHookStruct();
                KeyData = new KeystrokeData();
                // A leading '[' must have a ']' somewhere after it, or the whole string fails.
                if (tempkeystring.Substring(0, 1) == "[")
                {
                    temp = tempkeystring;

                    tempkeystring = tempkeystring.Substring(temp.IndexOf('['));
                    if (tempkeystring.Contains("]"))
                    {
                        try
                        {
                            tempkeystring = PopulateForSpecialChar(tempkeystring, ref isShiftDown, ref isAltDown, ref isCtrlDown, ref isPrevShiftDown, ref isPrevAltDown, ref isPrevCtrlDown
                                 , ref isCurrentCtrlUp, ref isCurrentShiftUp, ref isCurrentAltUp, ref _keystrokesEvents, ref _keyStrokeEventPlayer ,
                                wTitle, ref mCh, ref strEventData, ref errorInKeyString, mDelay);
                            // The helper returns "" both on failure and when the string is used
                            // up, so isErr decides which case applies.
                            if (errorInKeyString)
                            {
                                return null;
                            }
                        }
                        catch (Exception )
                        {
                            return null;
                        }
                       
                    }
                    else
                        return null;
                }
                else
                {
                    if (tempkeystring.Substring(0, 1) == "$")
                    {
                        // A '$' at the front of the remaining text fails the whole string.
                        return null;
                    }
                    else if (tempkeystring.Substring(0, 1) == "[")
                    {
                        temp = ISArrOrColumnTypeVar(tempkeystring);
                        if (!(String.IsNullOrEmpty(temp))) // check if it is an array or column user data var 
                        {
                            mCh = temp;
                            temp = temp.Substring(temp.IndexOf('$') + 1);     // area to check if there are other variable declarations
                            khs = _keyStrokeEventPlayer.FillKeybordHookStruct(0);  //call for keyboard hook struct function which puts default value of 0 for keycode
                            KeyData = _keyStrokeEventPlayer.FillKeystrokeData(0, false, false, false);
                            _keyStrokeEventPlayer.Key = '\0';
                            _keyStrokeEventPlayer.WinTitle = wTitle;
                            _keyStrokeEventPlayer.varName = mCh;
                            _keyStrokeEventPlayer.TimeSinceLastEvent = mDelay;
                            _keystrokesEvents.Add(_keyStrokeEventPlayer.FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyDown, _keyStrokeEventPlayer.Key,
                                    _keyStrokeEventPlayer.TimeSinceLastEvent, true, _keyStrokeEventPlayer.varName, _keyStrokeEventPlayer.WinInd,
                                                _keyStrokeEventPlayer.WinTitle));
                            if (tempkeystring.Equals(temp))
                            {
                                tempkeystring = string.Empty;
                            }
                            else if (tempkeystring.Length > temp.Length)
                            {
                                tempkeystring = tempkeystring.Substring(temp.Length + 1);
                            }
                            

                        }
                        else if (tempkeystring.Length > 1) // there can be other broken vars which we need to support. 
                        {
                            temp = tempkeystring.Substring(tempkeystring.IndexOf('$') + 1);
                            if (temp.Contains("]"))
                            {
                                try
                                {
                                    len = temp.IndexOf('$');
                                    if (len != -1)
                                    {
                                        mCh = "[" + temp.Substring(0, len + 1);
                                        foreach (IVariable mVar in _task.Variables)
                                        {
                                            if (mVar.Name.ToLower().Equals(mCh.ToLower()))
                                            {
                                                isKnownVariable = true;
                                                break;
                                            }
                                        }
                                        if (!isKnownVariable)
                                        {
                                            foreach (Category mCategory in Manager.Categories)
                                            {
                                                foreach (SystemVariable mVar in mCategory.Variables)
                                                {
                                                    if (mVar.Name.ToLower().Equals(mCh.ToLower()))
                                                    {
                                                        isKnownVariable = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (!isKnownVariable) // this is a broken var
                                            {
                                                mCh = temp[0].ToString();
                                                //populate as normal char
                                                tempkeystring = PopulateForNormalChar(tempkeystring, isShiftDown, isAltDown, isCtrlDown,
                                                                    isPrevShiftDown, isPrevAltDown, isPrevCtrlDown, ref _keystrokesEvents, ref _keyStrokeEventPlayer,
                                                    _keyStrokeEventPlayer.WinTitle, ref mCh, ref strEventData, mDelay);
                                            }
                                        }
                                        // populate the variable
                                        if (isKnownVariable)
                                        {
                                            temp = temp.Substring(temp.IndexOf('$') + 1);
                                            khs = FillKeybordHookStruct(0);  //call for keyboard hook struct function which puts default value of 0 for keycode
                                            KeyData = FillKeystrokeData(0, false, false, false);
                                            Key = '\0';
                                            WinTitle = wTitle;
                                            varName = mCh;
                                            TimeSinceLastEvent = mDelay;
                                            _keystrokesEvents.Add(FillKeyEventStructure(khs, KeyData, MacroMouseEventType.KeyDown, Key,
                                                                                        TimeSinceLastEvent, true, varName, WinInd,
                                                                                        WinTitle));
                                            tempkeystring = temp;
                                        }
                                        isKnownVariable = false;
                                    }
                                }
                                catch (Exception )
                                {
                                    return null;
                                }
                            }
                            else 
                            {
                                //populate as if its normal char
                                tempkeystring = PopulateForNormalChar(tempkeystring, isShiftDown, isAltDown, isCtrlDown, isPrevShiftDown, isPrevAltDown, isPrevCtrlDown, ref _keystrokesEvents, ref _keyStrokeEventPlayer,
                                            _keyStrokeEventPlayer.WinTitle, ref mCh, ref strEventData, mDelay);
                            }
                        }
                        else
                        {
                            //populate it as normal char
                            tempkeystring = PopulateForNormalChar(tempkeystring, isShiftDown, isAltDown, isCtrlDown, isPrevShiftDown, isPrevAltDown, isPrevCtrlDown, ref _keystrokesEvents, ref _keyStrokeEventPlayer,
                                        _keyStrokeEventPlayer.WinTitle, ref mCh, ref strEventData, mDelay);
                        }
                    }
                    else
                    {
                        // Every other character is handled as plain text, with the modifier flags
                        // as held so far.
                        tempkeystring = PopulateForNormalChar(tempkeystring, isShiftDown, isAltDown, isCtrlDown, isPrevShiftDown, isPrevAltDown, isPrevCtrlDown, ref _keystrokesEvents, ref _keyStrokeEventPlayer,
                                        _keyStrokeEventPlayer.WinTitle, ref mCh, ref strEventData, mDelay);
                    }
                }
                    strEventData = strEventData + mCh;
            }
            return _keystrokesEvents;
        }

        /// <summary>
        /// Splits a VkKeyScanEx result by dividing it by WM_KEYDOWN, and the callers test the
        /// quotient for shift-state bits. A negative input is first read as unsigned by adding
        /// 65536, so -1 becomes 65535. A quotient too large for a byte makes Convert.ToByte throw.
        /// On the negative branch that yields 0; on the other branch the exception reaches the
        /// caller.
        /// </summary>
        private byte HiByte(int c)
        {
            byte uHiByte = 0;

            if (c < 0)
            {
                try
                {
                    uHiByte = Convert.ToByte((c + 65536) / WM_KEYDOWN);
                }
                catch
                {
                    uHiByte = 0;
                }
            }
            else
            {
                return Convert.ToByte(c / WM_KEYDOWN);
            }
            return uHiByte;
        }

        /// <summary>
        /// Fills the caller's own command c in place rather than creating a new one. It sets the
        /// window title, the event text, the event list serialized to XML, the encryption choice,
        /// this instance's WinInd and the wait delay. Returns whether Validate reports no error, or
        /// false on an exception. PopulateKeysroke adds c to its output either way.
        /// </summary>
        private Boolean GenerateKeystrokesCmd(ICommand c, String wTitle, String eventData, List<KeyStrokeEvent> _keystrokesEvents, bool encr, List<ICommand> commands, int PleaseWaitDelay, int difference)
        {
            try
            {
                String eventsXml;
                eventsXml = string.Empty;
                c.SetParameter("ControlText", wTitle);
                c.SetParameter("EventData", eventData);
                eventsXml = global::Serialization.ControlSerializer.Serialize(_keystrokesEvents, typeof(List<KeyStrokeEvent>));
                c.SetParameter("KeystrokesEventArray", eventsXml);
                if (encr)
                    c.SetParameter(ApplicationLanguageResources.Keystrokeenable, ApplicationLanguageResources.Enableencrpt);
                else
                    c.SetParameter(ApplicationLanguageResources.Keystrokeenable, ApplicationLanguageResources.Disableencrpt);
                c.SetParameter("WindowParameterName", WinInd);
                // Only the first command built gets the extra difference. When PopulateKeysroke
                // calls this method, commands is always empty, so difference is always added.
                if (commands.Count.Equals(0))
                    PleaseWaitDelay += difference;
                c.SetParameter("ChevelPleaseWaitCommandDelay", PleaseWaitDelay);
                eventData = "";
                if (string.IsNullOrEmpty(c.Validate()))
                {
                    // done adding one key stroke command. Reset string
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a new keystrokes command under c's parent task. It is appended to commands only when
        /// Validate returns null or empty. A failing command or any exception returns false and
        /// adds nothing, and the caller still clears its buffers.
        /// </summary>
        private Boolean ValidateAndAddCommand(ICommand c, String wTitle, String eventData, List<KeyStrokeEvent> _keystrokesEvents, bool encr, List<ICommand> commands, int PleaseWaitDelay, int difference)
        {
            try
            {
                string eventsXml = string.Empty;
                // The new command is created under c's parent task and takes the
                // keystrokes-command resource text for both of its text arguments. c itself is
                // left unchanged.
                ICommand newCommand = new Command(c.ParentTask, ApplicationLanguageResources.KeystrokesCommand, ApplicationLanguageResources.KeystrokesCommand);
                // The list is serialized at this point, so the caller can replace it with a fresh
                // list right afterwards.
                eventsXml = global::Serialization.ControlSerializer.Serialize(_keystrokesEvents, typeof(List<KeyStrokeEvent>));
                newCommand.SetParameter("EventData", eventData);
                newCommand.SetParameter("ControlText", wTitle);
                if (encr)
                    newCommand.SetParameter(ApplicationLanguageResources.Keystrokeenable, ApplicationLanguageResources.Enableencrpt);
                else
                    newCommand.SetParameter(ApplicationLanguageResources.Keystrokeenable, ApplicationLanguageResources.Disableencrpt);
                newCommand.SetParameter("KeystrokesEventArray", eventsXml);
                // WinInd comes from this instance, which PopulateKeysroke set from its wind
                // argument.
                newCommand.SetParameter("WindowParameterName", WinInd); 
                // Same rule as in GenerateKeystrokesCmd: only the first command in commands gets the
                // extra difference.
                if (commands.Count.Equals(0))
                    PleaseWaitDelay += difference;
                newCommand.SetParameter("ChevelPleaseWaitCommandDelay", PleaseWaitDelay);
                PleaseWaitDelay = 0;
                if (string.IsNullOrEmpty(newCommand.Validate()))
                {
                    commands.Add(newCommand);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Builds a hook struct holding only vkCode, with every other field set to 0. The parsers
        /// pass 0 for variable events.
        /// </summary>
        public KeyboardHookStruct FillKeybordHookStruct(int keyCode)
        {
            var khs = new KeyboardHookStruct();
            khs.vkCode = keyCode;
            khs.dwExtraInfo = 0;
            khs.flags = 0;
            khs.scanCode = 0;
            khs.time = 0;
            return khs;
        }

        /// <summary>
        /// Enum.Parse on the number's text accepts any integer, whether or not Keys names it: 65
        /// gives Keys.A, 0 gives Keys.None, and an unnamed code still yields a Keys value. The
        /// flags are taken in the order ctrl, shift, alt, and callers must keep that order.
        /// </summary>
        public KeystrokeData FillKeystrokeData(int key, bool ctrl, bool shift, bool alt)
        {
            KeystrokeData KeyData = new KeystrokeData();
            KeyData.KeyCode = (Keys)Enum.Parse(typeof(Keys), key.ToString());
            KeyData.Control = ctrl;
            KeyData.Shift = shift;
            KeyData.Alt = alt;
            return KeyData;
        }

        /// <summary>
        /// Creates a separate event bound to this instance's task and copies each argument into it.
        /// Later changes to the calling instance's Key, WinTitle or TimeSinceLastEvent therefore do
        /// not reach events already in a list.
        /// </summary>
        public KeyStrokeEvent FillKeyEventStructure(KeyboardHookStruct keyHook, KeystrokeData keyData, MacroMouseEventType mType, char key, int timeSinceLastEvent, bool isVar, string varNm, string wInd, string wTitle)
        {
            KeyStrokeEvent ke = new KeyStrokeEvent(_task);
            ke.KeyHookStruct = keyHook;
            ke.KeyData = keyData;
            ke.Key = key;
            ke.MacroEventType = mType;
            ke.TimeSinceLastEvent = timeSinceLastEvent;
            ke.WinTitle = wTitle;
            ke.WinInd = wInd;
            ke.isVariable = isVar;
            ke.varName = varNm;
            return ke;
        }

        /// <summary>
        /// Token texts of the keystroke string. GetKeyFromChar matches them exactly, while the
        /// parsers compare the Alt-Gr pair in lower case. Several cases in GetKeyFromChar and
        /// GetKeyChar spell the same texts as literals, so changing a constant means changing those
        /// cases too.
        /// </summary>
        internal static class KeyTokens
        {
            public const string ShiftUp = "[SHIFT UP]";

            public const string Dollar = "[$]";
            public const string OpenBracket = "[[]";
            public const string CloseBracket = "[]]";
            public const string PrintScreen = "[PRINT SCREEN]";
            public const string Backspace = "[BACKSPACE]";
            public const string Tab = "[TAB]";
            public const string Enter = "[ENTER]";
            public const string RightClick = "[RIGHT CLICK]";
            public const string Pause = "[PAUSE]";
            public const string CapsLock = "[CAPS LOCK]";
            public const string Esc = "[ESC]";
            public const string Home = "[HOME]";
            public const string PageUp = "[PAGE UP]";
            public const string PageDown = "[PAGE DOWN]";
            public const string End = "[END]";
            public const string LeftArrow = "[LEFT ARROW]";
            public const string DownArrow = "[DOWN ARROW]";
            public const string RightArrow = "[RIGHT ARROW]";
            public const string UpArrow = "[UP ARROW]";
            public const string Insert = "[INSERT]";
            public const string Delete = "[DELETE]";
            public const string F1 = "[F1]";
            public const string F2 = "[F2]";
            public const string F3 = "[F3]";
            public const string F4 = "[F4]";
            public const string F5 = "[F5]";
            public const string F6 = "[F6]";
            public const string F7 = "[F7]";
            public const string F8 = "[F8]";
            public const string F9 = "[F9]";
            public const string F10 = "[F10]";
            public const string F11 = "[F11]";
            public const string F12 = "[F12]";
            public const string NumLock = "[NUM LOCK]";
            public const string ScrollLock = "[SCROLL LOCK]";
            public const string AltGrDown = "[ALT GR DOWN]";
            public const string AltGrUp = "[ALT GR UP]";
            public const string AltUp = "[ALT UP]";
            public const string AltDown = "[ALT DOWN]";
            public const string ShiftDown = "[SHIFT DOWN]";
            public const string CtrlUp = "[CTRL UP]";
            public const string CtrlDown = "[CTRL DOWN]";
            public const string WinUp = "[WIN UP]";
            public const string WinDown = "[WIN DOWN]";

            #region keys
            /// <summary>
            /// Digit strings matching what GetKeyChar returns for numeric-keypad key-ups.
            /// </summary>
            public const string One = "1";
            public const string Two = "2";
            public const string Three = "3";
            public const string Four = "4";
            public const string Five = "5";
            public const string Six = "6";
            public const string Seven = "7";
            public const string Eight = "8";
            public const string Nine = "9";
            public const string Zero = "0";
            #endregion

        }
    }
}
