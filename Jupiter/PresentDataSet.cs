/*
 * Keeps two parallel sets of screen layout values and switches between them with one flag. The
 * values are form and area sizes, heading and body font settings, colors and a few body layout
 * switches. Every property overridden here checks isPdaOkikae on each get and set. When the flag
 * is true, the call goes to the matching Pda-named member. When it is false, the call goes to the
 * inherited implementation. Both sets live in the same object, so changing the flag between calls
 * changes which set later reads and writes touch, and no value is copied from one set to the
 * other.
 */
using System;

namespace Jupiter
{
    /// <summary>
    /// 画面サイズ、フォント、色、配置などの情報を保持するクラスです。
    /// isPdaOkikaeがtrueの場合は、各プロパティはPDA用の値を読み書きします。
    /// </summary>
    public class PresentDataSet : PresentDataSetMaster
    {
        /// <summary>
        /// Decides, at each access, which set of values every override below reads or writes. It is
        /// a public field, so it can be changed at any time after construction. Values written
        /// while it was false stay in the inherited members and reappear when it is set back to
        /// false.
        /// </summary>
        public bool isPdaOkikae = false;

        /// <summary>
        /// Leaves isPdaOkikae at false, so every override below passes straight through to the
        /// inherited value.
        /// </summary>
        public PresentDataSet() : base() { }

        /// <summary>
        /// Has no explicit initializer, so the base parameterless constructor still runs first, and
        /// only then is the flag set. Any inherited initialization therefore sees the flag as
        /// false.
        /// </summary>
        public PresentDataSet(bool argIsPdaOkikae)
        {
            isPdaOkikae = argIsPdaOkikae;
        }

        #region 画面サイズ

        /// <summary>
        /// Each override follows the same pattern: branch on the flag, then use either the
        /// Pda-named member or base.Member. The base. prefix calls the inherited implementation
        /// without virtual dispatch. Writing PresentFormHeight instead would call this override
        /// again and recurse without end. Because the property is an override, code that holds the
        /// object as PresentDataSetMaster is also redirected by the flag.
        /// </summary>
        public override Int32 PresentFormHeight
        {
            // Example: with the flag false, reading returns whatever base.PresentFormHeight holds.
            // After isPdaOkikae is set to true on the same object, the same read returns
            // PresentPdaFormHeight instead, even if that was never assigned.
            get
            {
                if (isPdaOkikae) return PresentPdaFormHeight;
                else return base.PresentFormHeight;
            }
            // Only one of the two stores changes per write. With the flag true, assigning 480
            // updates PresentPdaFormHeight and leaves base.PresentFormHeight at its earlier value.
            // A caller that wants both sets updated must write once with each flag setting.
            set
            {
                if (isPdaOkikae) PresentPdaFormHeight = value;
                else base.PresentFormHeight = value;
            }
        }

        /// <summary>
        /// The width follows the same flag as the height above. A caller that flips isPdaOkikae
        /// between reading height and width would get a pair drawn from different sets.
        /// </summary>
        public override Int32 PresentFormWidth
        {
            get
            {
                if (isPdaOkikae) return PresentPdaFormWidth;
                else return base.PresentFormWidth;
            }
            set
            {
                if (isPdaOkikae) PresentPdaFormWidth = value;
                else base.PresentFormWidth = value;
            }
        }

        /// <summary>
        /// The same redirection applies to the heading-area height. No checks are made on the
        /// value, so any Int32, including zero or negative, is stored as given.
        /// </summary>
        public override Int32 PresentSubjectHeight
        {
            get
            {
                if (isPdaOkikae) return PresentPdaSubjectHeight;
                else return base.PresentSubjectHeight;
            }
            set
            {
                if (isPdaOkikae) PresentPdaSubjectHeight = value;
                else base.PresentSubjectHeight = value;
            }
        }

        /// <summary>
        /// Width of the heading area, switched by the same flag. The Pda counterpart is reached
        /// unqualified, so it resolves to a member visible on this type, whether declared here or
        /// inherited.
        /// </summary>
        public override Int32 PresentSubjectWidth
        {
            get
            {
                if (isPdaOkikae) return PresentPdaSubjectWidth;
                else return base.PresentSubjectWidth;
            }
            set
            {
                if (isPdaOkikae) PresentPdaSubjectWidth = value;
                else base.PresentSubjectWidth = value;
            }
        }

        /// <summary>
        /// Body-area height in the Present group. No body width is overridden in this group, unlike
        /// the form and heading areas.
        /// </summary>
        public override Int32 PresentBodyHeight
        {
            get
            {
                if (isPdaOkikae) return PresentPdaBodyHeight;
                else return base.PresentBodyHeight;
            }
            set
            {
                if (isPdaOkikae) PresentPdaBodyHeight = value;
                else base.PresentBodyHeight = value;
            }
        }

        /// <summary>
        /// The Original group mirrors the Present sizes member for member, with its own Pda
        /// counterparts. The flag therefore switches Original and Present values together, and a
        /// single object cannot show Original values from one set with Present values from the
        /// other.
        /// </summary>
        public override Int32 OriginalFormHeight
        {
            get
            {
                if (isPdaOkikae) return OriginalPdaFormHeight;
                else return base.OriginalFormHeight;
            }
            set
            {
                if (isPdaOkikae) OriginalPdaFormHeight = value;
                else base.OriginalFormHeight = value;
            }
        }

        public override Int32 OriginalFormWidth
        {
            get
            {
                if (isPdaOkikae) return OriginalPdaFormWidth;
                else return base.OriginalFormWidth;
            }
            set
            {
                if (isPdaOkikae) OriginalPdaFormWidth = value;
                else base.OriginalFormWidth = value;
            }
        }

        /// <summary>
        /// Heading-area height in the Original group. Writing here with the flag true leaves the
        /// Present heading height of either set unchanged.
        /// </summary>
        public override Int32 OriginalSubjectHeight
        {
            get
            {
                if (isPdaOkikae) return OriginalPdaSubjectHeight;
                else return base.OriginalSubjectHeight;
            }
            set
            {
                if (isPdaOkikae) OriginalPdaSubjectHeight = value;
                else base.OriginalSubjectHeight = value;
            }
        }

        public override Int32 OriginalSubjectWidth
        {
            get
            {
                if (isPdaOkikae) return OriginalPdaSubjectWidth;
                else return base.OriginalSubjectWidth;
            }
            set
            {
                if (isPdaOkikae) OriginalPdaSubjectWidth = value;
                else base.OriginalSubjectWidth = value;
            }
        }

        /// <summary>
        /// Last size member of the Original group. Like its Present counterpart, it has no matching
        /// body width override.
        /// </summary>
        public override Int32 OriginalBodyHeight
        {
            get
            {
                if (isPdaOkikae) return OriginalPdaBodyHeight;
                else return base.OriginalBodyHeight;
            }
            set
            {
                if (isPdaOkikae) OriginalPdaBodyHeight = value;
                else base.OriginalBodyHeight = value;
            }
        }

        #endregion

        #region 見出し部のFont情報

        /// <summary>
        /// Heading font settings are kept as separate scalar values (name, size, four style flags,
        /// two colors) rather than one font object. Each is redirected on its own, so a caller
        /// building a font must read them all under the same flag setting.
        /// </summary>
        public override string OriginalSubjectFontName
        {
            get
            {
                if (isPdaOkikae) return OriginalPdaSubjectFontName;
                else return base.OriginalSubjectFontName;
            }
            set
            {
                if (isPdaOkikae) OriginalPdaSubjectFontName = value;
                else base.OriginalSubjectFontName = value;
            }
        }

        /// <summary>
        /// Size is stored as an Int32, so fractional sizes cannot be kept. A value assigned with
        /// the flag true goes only to OriginalPdaSubjectFontSize.
        /// </summary>
        public override Int32 OriginalSubjectFontSize
        {
            get
            {
                if (isPdaOkikae) return OriginalPdaSubjectFontSize;
                else return base.OriginalSubjectFontSize;
            }
            set
            {
                if (isPdaOkikae) OriginalPdaSubjectFontSize = value;
                else base.OriginalSubjectFontSize = value;
            }
        }

        /// <summary>
        /// Each style flag is independent. Bold, italic, strikeout and underline may all be true at
        /// once, and nothing here keeps them consistent with each other.
        /// </summary>
        public override bool IsOriginalSubjectFontBold
        {
            get
            {
                if (isPdaOkikae) return IsOriginalPdaSubjectFontBold;
                else return base.IsOriginalSubjectFontBold;
            }
            set
            {
                if (isPdaOkikae) IsOriginalPdaSubjectFontBold = value;
                else base.IsOriginalSubjectFontBold = value;
            }
        }

        public override bool IsOriginalSubjectFontItalic
        {
            get
            {
                if (isPdaOkikae) return IsOriginalPdaSubjectFontItalic;
                else return base.IsOriginalSubjectFontItalic;
            }
            set
            {
                if (isPdaOkikae) IsOriginalPdaSubjectFontItalic = value;
                else base.IsOriginalSubjectFontItalic = value;
            }
        }

        public override bool IsOriginalSubjectFontStrikeout
        {
            get
            {
                if (isPdaOkikae) return IsOriginalPdaSubjectFontStrikeout;
                else return base.IsOriginalSubjectFontStrikeout;
            }
            set
            {
                if (isPdaOkikae) IsOriginalPdaSubjectFontStrikeout = value;
                else base.IsOriginalSubjectFontStrikeout = value;
            }
        }

        public override bool IsOriginalSubjectFontUnderline
        {
            get
            {
                if (isPdaOkikae) return IsOriginalPdaSubjectFontUnderline;
                else return base.IsOriginalSubjectFontUnderline;
            }
            set
            {
                if (isPdaOkikae) IsOriginalPdaSubjectFontUnderline = value;
                else base.IsOriginalSubjectFontUnderline = value;
            }
        }

        /// <summary>
        /// Colors are plain Int32 values passed through unchanged. Any packing or conversion to a
        /// color type is left to the code that reads them.
        /// </summary>
        public override Int32 OriginalSubjectFontColor
        {
            get
            {
                if (isPdaOkikae) return OriginalPdaSubjectFontColor;
                else return base.OriginalSubjectFontColor;
            }
            set
            {
                if (isPdaOkikae) OriginalPdaSubjectFontColor = value;
                else base.OriginalSubjectFontColor = value;
            }
        }

        /// <summary>
        /// Background color of the heading area in the Original group. It is switched independently
        /// of the foreground color only by which member is called, never by a separate flag.
        /// </summary>
        public override Int32 OriginalSubjectBackColor
        {
            get
            {
                if (isPdaOkikae) return OriginalPdaSubjectBackColor;
                else return base.OriginalSubjectBackColor;
            }
            set
            {
                if (isPdaOkikae) OriginalPdaSubjectBackColor = value;
                else base.OriginalSubjectBackColor = value;
            }
        }

        /// <summary>
        /// Start of the Present heading font values, which parallel the Original ones above. The
        /// string is handed over as is, and no null or empty check is made before storing or
        /// returning it.
        /// </summary>
        public override string PresentSubjectFontName
        {
            get
            {
                if (isPdaOkikae) return PresentPdaSubjectFontName;
                else return base.PresentSubjectFontName;
            }
            set
            {
                if (isPdaOkikae) PresentPdaSubjectFontName = value;
                else base.PresentSubjectFontName = value;
            }
        }

        public override Int32 PresentSubjectFontSize
        {
            get
            {
                if (isPdaOkikae) return PresentPdaSubjectFontSize;
                else return base.PresentSubjectFontSize;
            }
            set
            {
                if (isPdaOkikae) PresentPdaSubjectFontSize = value;
                else base.PresentSubjectFontSize = value;
            }
        }

        public override bool IsPresentSubjectFontBold
        {
            get
            {
                if (isPdaOkikae) return IsPresentPdaSubjectFontBold;
                else return base.IsPresentSubjectFontBold;
            }
            set
            {
                if (isPdaOkikae) IsPresentPdaSubjectFontBold = value;
                else base.IsPresentSubjectFontBold = value;
            }
        }

        public override bool IsPresentSubjectFontItalic
        {
            get
            {
                if (isPdaOkikae) return IsPresentPdaSubjectFontItalic;
                else return base.IsPresentSubjectFontItalic;
            }
            set
            {
                if (isPdaOkikae) IsPresentPdaSubjectFontItalic = value;
                else base.IsPresentSubjectFontItalic = value;
            }
        }

        /// <summary>
        /// Strikeout for the Present heading font. It is redirected exactly like the other three
        /// style flags, so the four always come from the same set when read under one flag setting.
        /// </summary>
        public override bool IsPresentSubjectFontStrikeout
        {
            get
            {
                if (isPdaOkikae) return IsPresentPdaSubjectFontStrikeout;
                else return base.IsPresentSubjectFontStrikeout;
            }
            set
            {
                if (isPdaOkikae) IsPresentPdaSubjectFontStrikeout = value;
                else base.IsPresentSubjectFontStrikeout = value;
            }
        }

        public override bool IsPresentSubjectFontUnderline
        {
            get
            {
                if (isPdaOkikae) return IsPresentPdaSubjectFontUnderline;
                else return base.IsPresentSubjectFontUnderline;
            }
            set
            {
                if (isPdaOkikae) IsPresentPdaSubjectFontUnderline = value;
                else base.IsPresentSubjectFontUnderline = value;
            }
        }

        public override Int32 PresentSubjectFontColor
        {
            get
            {
                if (isPdaOkikae) return PresentPdaSubjectFontColor;
                else return base.PresentSubjectFontColor;
            }
            set
            {
                if (isPdaOkikae) PresentPdaSubjectFontColor = value;
                else base.PresentSubjectFontColor = value;
            }
        }

        /// <summary>
        /// Ends the heading group. Every heading font and color member has an Original and a
        /// Present form, and each form has a Pda counterpart, so four stores exist per setting.
        /// </summary>
        public override Int32 PresentSubjectBackColor
        {
            get
            {
                if (isPdaOkikae) return PresentPdaSubjectBackColor;
                else return base.PresentSubjectBackColor;
            }
            set
            {
                if (isPdaOkikae) PresentPdaSubjectBackColor = value;
                else base.PresentSubjectBackColor = value;
            }
        }

        #endregion

        #region ボディ部にあるFont情報

        /// <summary>
        /// Body font settings repeat the heading layout in full. A body value never falls back to
        /// the heading value, whichever set is active.
        /// </summary>
        public override string OriginalBodyFontName
        {
            get
            {
                if (isPdaOkikae) return OriginalPdaBodyFontName;
                else return base.OriginalBodyFontName;
            }
            set
            {
                if (isPdaOkikae) OriginalPdaBodyFontName = value;
                else base.OriginalBodyFontName = value;
            }
        }

        /// <summary>
        /// Body font size in the Original group. It is an Int32 like the heading size, and the
        /// stored value is returned unchanged.
        /// </summary>
        public override Int32 OriginalBodyFontSize
        {
            get
            {
                if (isPdaOkikae) return OriginalPdaBodyFontSize;
                else return base.OriginalBodyFontSize;
            }
            set
            {
                if (isPdaOkikae) OriginalPdaBodyFontSize = value;
                else base.OriginalBodyFontSize = value;
            }
        }

        public override bool IsOriginalBodyFontBold
        {
            get
            {
                if (isPdaOkikae) return IsOriginalPdaBodyFontBold;
                else return base.IsOriginalBodyFontBold;
            }
            set
            {
                if (isPdaOkikae) IsOriginalPdaBodyFontBold = value;
                else base.IsOriginalBodyFontBold = value;
            }
        }

        public override bool IsOriginalBodyFontItalic
        {
            get
            {
                if (isPdaOkikae) return IsOriginalPdaBodyFontItalic;
                else return base.IsOriginalBodyFontItalic;
            }
            set
            {
                if (isPdaOkikae) IsOriginalPdaBodyFontItalic = value;
                else base.IsOriginalBodyFontItalic = value;
            }
        }

        public override bool IsOriginalBodyFontStrikeout
        {
            get
            {
                if (isPdaOkikae) return IsOriginalPdaBodyFontStrikeout;
                else return base.IsOriginalBodyFontStrikeout;
            }
            set
            {
                if (isPdaOkikae) IsOriginalPdaBodyFontStrikeout = value;
                else base.IsOriginalBodyFontStrikeout = value;
            }
        }

        public override bool IsOriginalBodyFontUnderline
        {
            get
            {
                if (isPdaOkikae) return IsOriginalPdaBodyFontUnderline;
                else return base.IsOriginalBodyFontUnderline;
            }
            set
            {
                if (isPdaOkikae) IsOriginalPdaBodyFontUnderline = value;
                else base.IsOriginalBodyFontUnderline = value;
            }
        }

        /// <summary>
        /// Body text color in the Original group. It is paired with OriginalBodyBackColor below,
        /// and both follow the flag at the moment each is read.
        /// </summary>
        public override Int32 OriginalBodyFontColor
        {
            get
            {
                if (isPdaOkikae) return OriginalPdaBodyFontColor;
                else return base.OriginalBodyFontColor;
            }
            set
            {
                if (isPdaOkikae) OriginalPdaBodyFontColor = value;
                else base.OriginalBodyFontColor = value;
            }
        }

        public override Int32 OriginalBodyBackColor
        {
            get
            {
                if (isPdaOkikae) return OriginalPdaBodyBackColor;
                else return base.OriginalBodyBackColor;
            }
            set
            {
                if (isPdaOkikae) OriginalPdaBodyBackColor = value;
                else base.OriginalBodyBackColor = value;
            }
        }

        /// <summary>
        /// Present body font name. With the flag true, a null or empty name is stored in
        /// PresentPdaBodyFontName and returned later without change.
        /// </summary>
        public override string PresentBodyFontName
        {
            get
            {
                if (isPdaOkikae) return PresentPdaBodyFontName;
                else return base.PresentBodyFontName;
            }
            set
            {
                if (isPdaOkikae) PresentPdaBodyFontName = value;
                else base.PresentBodyFontName = value;
            }
        }

        public override Int32 PresentBodyFontSize
        {
            get
            {
                if (isPdaOkikae) return PresentPdaBodyFontSize;
                else return base.PresentBodyFontSize;
            }
            set
            {
                if (isPdaOkikae) PresentPdaBodyFontSize = value;
                else base.PresentBodyFontSize = value;
            }
        }

        public override bool IsPresentBodyFontBold
        {
            get
            {
                if (isPdaOkikae) return IsPresentPdaBodyFontBold;
                else return base.IsPresentBodyFontBold;
            }
            set
            {
                if (isPdaOkikae) IsPresentPdaBodyFontBold = value;
                else base.IsPresentBodyFontBold = value;
            }
        }

        public override bool IsPresentBodyFontItalic
        {
            get
            {
                if (isPdaOkikae) return IsPresentPdaBodyFontItalic;
                else return base.IsPresentBodyFontItalic;
            }
            set
            {
                if (isPdaOkikae) IsPresentPdaBodyFontItalic = value;
                else base.IsPresentBodyFontItalic = value;
            }
        }

        /// <summary>
        /// Present body strikeout flag. It follows the same single-flag switch as the other style
        /// flags in this group.
        /// </summary>
        public override bool IsPresentBodyFontStrikeout
        {
            get
            {
                if (isPdaOkikae) return IsPresentPdaBodyFontStrikeout;
                else return base.IsPresentBodyFontStrikeout;
            }
            set
            {
                if (isPdaOkikae) IsPresentPdaBodyFontStrikeout = value;
                else base.IsPresentBodyFontStrikeout = value;
            }
        }

        public override bool IsPresentBodyFontUnderline
        {
            get
            {
                if (isPdaOkikae) return IsPresentPdaBodyFontUnderline;
                else return base.IsPresentBodyFontUnderline;
            }
            set
            {
                if (isPdaOkikae) IsPresentPdaBodyFontUnderline = value;
                else base.IsPresentBodyFontUnderline = value;
            }
        }

        public override Int32 PresentBodyFontColor
        {
            get
            {
                if (isPdaOkikae) return PresentPdaBodyFontColor;
                else return base.PresentBodyFontColor;
            }
            set
            {
                if (isPdaOkikae) PresentPdaBodyFontColor = value;
                else base.PresentBodyFontColor = value;
            }
        }

        /// <summary>
        /// Last color member. Like every override here, its setter has no side effects beyond
        /// storing the value.
        /// </summary>
        public override Int32 PresentBodyBackColor
        {
            get
            {
                if (isPdaOkikae) return PresentPdaBodyBackColor;
                else return base.PresentBodyBackColor;
            }
            set
            {
                if (isPdaOkikae) PresentPdaBodyBackColor = value;
                else base.PresentBodyBackColor = value;
            }
        }

        #endregion

        #region ボディ部配置の項目プロパティ情報

        /// <summary>
        /// Body layout switches use the same Original and Present pairing as the fonts. Each of the
        /// six booleans below has its own Pda counterpart, so setting one while the flag is true
        /// leaves the same switch in the other set unchanged.
        /// </summary>
        public override bool IsOriginalOrikaesi
        {
            get
            {
                if (isPdaOkikae) return IsOriginalPdaOrikaesi;
                else return base.IsOriginalOrikaesi;
            }
            set
            {
                if (isPdaOkikae) IsOriginalPdaOrikaesi = value;
                else base.IsOriginalOrikaesi = value;
            }
        }

        public override bool IsPresentOrikaesi
        {
            get
            {
                if (isPdaOkikae) return IsPresentPdaOrikaesi;
                else return base.IsPresentOrikaesi;
            }
            set
            {
                if (isPdaOkikae) IsPresentPdaOrikaesi = value;
                else base.IsPresentOrikaesi = value;
            }
        }

        /// <summary>
        /// Only the boolean is stored. Nothing in this class relates it to IsOriginalOrikaesi or
        /// rejects combinations of the two.
        /// </summary>
        public override bool IsOriginalSingleTextBox
        {
            get
            {
                if (isPdaOkikae) return IsOriginalPdaSingleTextBox;
                else return base.IsOriginalSingleTextBox;
            }
            set
            {
                if (isPdaOkikae) IsOriginalPdaSingleTextBox = value;
                else base.IsOriginalSingleTextBox = value;
            }
        }

        /// <summary>
        /// Present counterpart of the switch above, redirected by the flag in the same way.
        /// </summary>
        public override bool IsPresentSingleTextBox
        {
            get
            {
                if (isPdaOkikae) return IsPresentPdaSingleTextBox;
                else return base.IsPresentSingleTextBox;
            }
            set
            {
                if (isPdaOkikae) IsPresentPdaSingleTextBox = value;
                else base.IsPresentSingleTextBox = value;
            }
        }

        /// <summary>
        /// Read-only state in the Original group. Nothing is enforced here, since the class only
        /// stores and returns the value.
        /// </summary>
        public override bool IsOriginalReadOnly
        {
            get
            {
                if (isPdaOkikae) return IsOriginalPdaReadOnly;
                else return base.IsOriginalReadOnly;
            }
            set
            {
                if (isPdaOkikae) IsOriginalPdaReadOnly = value;
                else base.IsOriginalReadOnly = value;
            }
        }

        /// <summary>
        /// Final override. As with the others, a read right after a flag change returns the other
        /// set's value, even if that value is still the default.
        /// </summary>
        public override bool IsPresentReadOnly
        {
            get
            {
                if (isPdaOkikae) return IsPresentPdaReadOnly;
                else return base.IsPresentReadOnly;
            }
            set
            {
                if (isPdaOkikae) IsPresentPdaReadOnly = value;
                else base.IsPresentReadOnly = value;
            }
        }

        #endregion
    }
}
