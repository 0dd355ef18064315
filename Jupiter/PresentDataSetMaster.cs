/*
 * Holds the state of one loaded data source and the settings used to show it, as a flat set of
 * read-write properties with no methods of their own. Most settings come as an original value and
 * a present value, and many also have a PDA pair, so up to four copies of a layout or font sit
 * side by side. The class never copies, compares or syncs these copies; that is left to the code
 * that reads and writes them. Each getter returns its private field and each setter overwrites it
 * with no checks, events or locking, so any value is accepted, including negative sizes and null
 * strings. The loaded DataSet, a search-result DataTable and the search cursor values sit
 * alongside the display settings, and only callers keep them consistent with each other.
 */
using System;
using System.Data;

namespace Jupiter
{
    /// <summary>
    /// There is no explicit constructor, so a new instance starts with every number at 0, every
    /// bool false, most strings empty, and the two data references and a few strings null. Callers
    /// must fill it before use. The desktop form and box sizes, the desktop fonts, the desktop
    /// Orikaesi and single-text-box flags, and all four read-only flags are virtual, so a derived
    /// class can override them. The file, search, PDA font and PDA layout properties are not
    /// virtual.
    /// </summary>
    public class PresentDataSetMaster
    {
        //ソースファイルパス
        private string filePath = string.Empty;
        /// <summary>
        /// Starts as an empty string rather than null. The setter stores the path as given, without
        /// checking that it exists or changing its form, and it does not update FileSize.
        /// </summary>
        public string FilePath
        {
            get { return this.filePath; }
            // Null is accepted too, and after such an assignment the getter returns null even
            // though the field began as an empty string, so readers cannot rely on the empty
            // default.
            set { this.filePath = value; }
        }

        //ソースファイル大きさ
        private long fileSize = 0;
        /// <summary>
        /// Kept as a long so sizes beyond the int limit of 2,147,483,647 fit; a 3 GB file of
        /// 3,221,225,472 bytes would overflow an int but fits here. It is not measured from
        /// FilePath, so a caller that changes one must set the other itself.
        /// </summary>
        public long FileSize
        {
            get { return this.fileSize; }
            set { this.fileSize = value; }
        }

        //DataSet
        private DataSet currentDataSet = null;
        /// <summary>
        /// Holds a reference to the caller's DataSet, not a copy, so edits made to its tables
        /// through any other reference show up here too. It starts null, so readers must check it
        /// before touching its tables.
        /// </summary>
        public DataSet CurrentDataSet
        {
            get { return this.currentDataSet; }
            set { this.currentDataSet = value; }
        }

        //検索結果のDataTable
        private DataTable searchedDataTable = null;
        /// <summary>
        /// Also a reference that starts null. Nothing here ties it to CurrentDataSet, so after a
        /// new DataSet is assigned, this table can still hold rows taken from the old one until a
        /// caller replaces or clears it.
        /// </summary>
        public DataTable SearchedDataTable
        {
            get { return this.searchedDataTable; }
            set { this.searchedDataTable = value; }
        }

        //キーワード
        private string keyWord = string.Empty;
        /// <summary>
        /// Changing the keyword does not reset SearchedCurrentId, the two match positions or
        /// IsSearchedEof. A caller starting a new search must reset those itself, or the next step
        /// will resume from the old position with the new word.
        /// </summary>
        public string KeyWord
        {
            get { return this.keyWord; }
            set { this.keyWord = value; }
        }

        //検索結果のカレントID
        private int searchedCurrentId = 0;
        /// <summary>
        /// Starts at 0, which is also a plausible id, so this class alone cannot tell an unset
        /// cursor from one that points at id 0.
        /// </summary>
        public int SearchedCurrentId
        {
            get { return this.searchedCurrentId; }
            set { this.searchedCurrentId = value; }
        }

        //検索結果の件名どこにあったか？
        private int searchedSubjectIndex = 0;
        /// <summary>
        /// Plain int with no bounds check, so a value past the end of the subject text is stored as
        /// is. If it is used as an offset into text, the reader must check the length first.
        /// </summary>
        public int SearchedSubjectIndex
        {
            get { return this.searchedSubjectIndex; }
            set { this.searchedSubjectIndex = value; }
        }

        //検索結果の本文どこにあったか？
        private int searchedBodyIndex = 0;
        /// <summary>
        /// Tracked apart from SearchedSubjectIndex, so positions can be recorded for the subject,
        /// the body, or both on the same row. Both start at 0, which matches a hit at the very
        /// first character as well as no hit at all.
        /// </summary>
        public int SearchedBodyIndex
        {
            get { return this.searchedBodyIndex; }
            set { this.searchedBodyIndex = value; }
        }

        //検索結果終了？
        private bool isSearchedEof = false;
        /// <summary>
        /// Starts false and changes only when a caller sets it. Once true, it stays true across
        /// later keyword changes until a caller sets it back.
        /// </summary>
        public bool IsSearchedEof
        {
            get { return this.isSearchedEof; }
            set { this.isSearchedEof = value; }
        }

        //ユーザー名
        private string user = string.Empty;
        /// <summary>
        /// Empty by default and stored exactly as assigned, with no trimming or case handling.
        /// </summary>
        public string User
        {
            get { return this.user; }
            set { this.user = value; }
        }

        //表示画面データ---------------------------------------

        //フォームの高さ
        private int presentFormHeight = 0;
        /// <summary>
        /// Virtual, so a derived class may compute or limit the value. Here it simply stores the
        /// number, and a 0 means the untouched default rather than a chosen size.
        /// </summary>
        public virtual int PresentFormHeight
        {
            get { return this.presentFormHeight; }
            set { this.presentFormHeight = value; }
        }

        //フォームの幅
        private int presentFormWidth = 0;
        /// <summary>
        /// Width and height are separate properties, so a resize takes two assignments, and any
        /// reader that runs between them sees a new value paired with an old one.
        /// </summary>
        public virtual int PresentFormWidth
        {
            get { return this.presentFormWidth; }
            set { this.presentFormWidth = value; }
        }

        //件名ボックスの高さ
        private int presentSubjectHeight = 0;
        public virtual int PresentSubjectHeight
        {
            get { return this.presentSubjectHeight; }
            set { this.presentSubjectHeight = value; }
        }

        //件名ボックスの幅
        private int presentSubjectWidth = 0;
        /// <summary>
        /// The subject box is the only box with a width here. The body box below carries height
        /// alone, and the same holds in the original and PDA groups.
        /// </summary>
        public virtual int PresentSubjectWidth
        {
            get { return this.presentSubjectWidth; }
            set { this.presentSubjectWidth = value; }
        }

        //本文ボックスの高さ
        private int presentBodyHeight = 0;
        /// <summary>
        /// No body width is kept. A layout that needs one must derive it from other values, such as
        /// the form width, outside this class.
        /// </summary>
        public virtual int PresentBodyHeight
        {
            get { return this.presentBodyHeight; }
            set { this.presentBodyHeight = value; }
        }

        //時系列
        private bool isPresentSequential = false;
        /// <summary>
        /// Unlike the sizes above, this flag and IsPresentMark are not virtual, so derived classes
        /// cannot override them.
        /// </summary>
        public bool IsPresentSequential
        {
            get { return this.isPresentSequential; }
            set { this.isPresentSequential = value; }
        }

        //マーキング
        private bool isPresentMark = false;
        public bool IsPresentMark
        {
            get { return this.isPresentMark; }
            set { this.isPresentMark = value; }
        }

        //非表示のコラム
        private string presentHidden;
        /// <summary>
        /// Has no initializer, so it starts null, unlike the empty-string default of FilePath and
        /// the font names. Code that splits or searches this string must handle null.
        /// </summary>
        public string PresentHidden
        {
            get { return this.presentHidden; }
            set { this.presentHidden = value; }
        }
        
        //オリジナルデータ-------------------------------------

        //フォームの高さ
        private int originalFormHeight = 0;
        /// <summary>
        /// Each original layout value is its own field, independent of its present counterpart.
        /// Assigning PresentFormHeight leaves OriginalFormHeight unchanged, so both can be held at
        /// once and compared or restored by a caller.
        /// </summary>
        public virtual int OriginalFormHeight
        {
            get { return this.originalFormHeight; }
            set { this.originalFormHeight = value; }
        }

        //フォームの幅
        private int originalFormWidth = 0;
        public virtual int OriginalFormWidth
        {
            get { return this.originalFormWidth; }
            set { this.originalFormWidth = value; }
        }

        //件名ボックスの高さ
        private int originalSubjectHeight = 0;
        public virtual int OriginalSubjectHeight
        {
            get { return this.originalSubjectHeight; }
            set { this.originalSubjectHeight = value; }
        }

        //件名ボックスの幅 
        private int originalSubjectWidth = 0;
        public virtual int OriginalSubjectWidth
        {
            get { return this.originalSubjectWidth; }
            set { this.originalSubjectWidth = value; }
        }

        //本文ボックスの高さ
        private int originalBodyHeight = 0;
        public virtual int OriginalBodyHeight
        {
            get { return this.originalBodyHeight; }
            set { this.originalBodyHeight = value; }
        }

        //時系列
        private bool isOriginalSequential = false;
        /// <summary>
        /// Like the present pair, the original sequential and mark flags are plain bools, not
        /// virtual.
        /// </summary>
        public bool IsOriginalSequential
        {
            get { return this.isOriginalSequential; }
            set { this.isOriginalSequential = value; }
        }

        //マーキング
        private bool isOriginalMark = false;
        public bool IsOriginalMark
        {
            get { return this.isOriginalMark; }
            set { this.isOriginalMark = value; }
        }

        //非表示のコラム
        private string originalHidden;
         /// <summary>
         /// Also null by default, like PresentHidden, so on a fresh instance the two hidden values
         /// are both null and compare equal.
         /// </summary>
         public string OriginalHidden
        {
            get { return this.originalHidden; }
            set { this.originalHidden = value; }
        }

        //件名フォント
        private string originalSubjectFontName = string.Empty;
        /// <summary>
        /// A font here is spread over eight properties: name, size, four style flags, text color
        /// and back color. Nothing in the class builds a font object from them, so a reader must
        /// gather all eight together.
        /// </summary>
        public virtual string OriginalSubjectFontName
        {
            get { return this.originalSubjectFontName; }
            set { this.originalSubjectFontName = value; }
        }

        //件名フォント大きさ
        private int originalSubjectFontSize = 0;
        /// <summary>
        /// Stored as an int, so a fractional size such as 10.5 must be rounded or cut by the caller
        /// before it is assigned. The default is 0.
        /// </summary>
        public virtual int OriginalSubjectFontSize
        {
            get { return this.originalSubjectFontSize; }
            set { this.originalSubjectFontSize = value; }
        }

        //件名フォントBold
        private bool isOriginalSubjectFontBold = false;
        /// <summary>
        /// The four style flags are independent bools, so any mix can be stored, such as bold with
        /// underline. Combining them into one style value is left to the reader.
        /// </summary>
        public virtual bool IsOriginalSubjectFontBold
        {
            get { return this.isOriginalSubjectFontBold; }
            set { this.isOriginalSubjectFontBold = value; }
        }

        //件名フォントItalic
        private bool isOriginalSubjectFontItalic = false;
        public virtual bool IsOriginalSubjectFontItalic
        {
            get { return this.isOriginalSubjectFontItalic; }
            set { this.isOriginalSubjectFontItalic = value; }
        }

        //件名フォントStrikeout
        private bool isOriginalSubjectFontStrikeout = false;
        public virtual bool IsOriginalSubjectFontStrikeout
        {
            get { return this.isOriginalSubjectFontStrikeout; }
            set { this.isOriginalSubjectFontStrikeout = value; }
        }

        //件名フォントUnderline
        private bool isOriginalSubjectFontUnderline = false;
        public virtual bool IsOriginalSubjectFontUnderline
        {
            get { return this.isOriginalSubjectFontUnderline; }
            set { this.isOriginalSubjectFontUnderline = value; }
        }
        
        //件名フォントColor
        private int originalSubjectFontColor;
        /// <summary>
        /// The color is kept as an int with no initializer, so it starts at 0. The class does no
        /// conversion to or from a color type, so every writer and reader of this and the other
        /// color fields must use the same int form.
        /// </summary>
        public virtual int OriginalSubjectFontColor
        {
            get { return this.originalSubjectFontColor; }
            set { this.originalSubjectFontColor = value; }
        }
        
        //件名フォントのBackground Color
        private int originalSubjectBackColor;
        /// <summary>
        /// Back color is separate from text color, so setting one never changes the other. With
        /// both at the default 0, they hold the same value.
        /// </summary>
        public virtual int OriginalSubjectBackColor
        {
            get { return this.originalSubjectBackColor; }
            set { this.originalSubjectBackColor = value; }
        }

        //表示件名フォント
        private string presentSubjectFontName = string.Empty;
        /// <summary>
        /// The present subject font mirrors the original one field for field. A change here is not
        /// copied to OriginalSubjectFontName, and the reverse is also true.
        /// </summary>
        public virtual string PresentSubjectFontName
        {
            get { return this.presentSubjectFontName; }
            set { this.presentSubjectFontName = value; }
        }

        //表示件名フォント大きさ
        private int presentSubjectFontSize = 0;
        /// <summary>
        /// Same int rule as the original size: whole numbers only, default 0.
        /// </summary>
        public virtual int PresentSubjectFontSize
        {
            get { return this.presentSubjectFontSize; }
            set { this.presentSubjectFontSize = value; }
        }

        //表示件名フォントBold
        private bool isPresentSubjectFontBold = false;
        public virtual bool IsPresentSubjectFontBold
        {
            get { return this.isPresentSubjectFontBold; }
            set { this.isPresentSubjectFontBold = value; }
        }

        //表示件名フォントItalic
        private bool isPresentSubjectFontItalic = false;
        public virtual bool IsPresentSubjectFontItalic
        {
            get { return this.isPresentSubjectFontItalic; }
            set { this.isPresentSubjectFontItalic = value; }
        }

        //表示件名フォントStrikeout
        private bool isPresentSubjectFontStrikeout = false;
        public virtual bool IsPresentSubjectFontStrikeout
        {
            get { return this.isPresentSubjectFontStrikeout; }
            set { this.isPresentSubjectFontStrikeout = value; }
        }

        //表示件名フォントUnderline
        private bool isPresentSubjectFontUnderline = false;
        public virtual bool IsPresentSubjectFontUnderline
        {
            get { return this.isPresentSubjectFontUnderline; }
            set { this.isPresentSubjectFontUnderline = value; }
        }
        
        //表示件名フォントColor
        private int presentSubjectFontColor;
        public virtual int PresentSubjectFontColor
        {
            get { return this.presentSubjectFontColor; }
            set { this.presentSubjectFontColor = value; }
        }
        
        //表示件名フォントのBackground Color
        private int presentSubjectBackColor;
        public virtual int PresentSubjectBackColor
        {
            get { return this.presentSubjectBackColor; }
            set { this.presentSubjectBackColor = value; }
        }

        //本文フォント
        private string originalBodyFontName = string.Empty;
        /// <summary>
        /// The body font group repeats the subject group field for field. A new font attribute must
        /// therefore be added to all eight font groups: original and present, subject and body,
        /// desktop and PDA.
        /// </summary>
        public virtual string OriginalBodyFontName
        {
            get { return this.originalBodyFontName; }
            set { this.originalBodyFontName = value; }
        }

        //本文フォント大きさ
        private int originalBodyFontSize = 0;
        public virtual int OriginalBodyFontSize
        {
            get { return this.originalBodyFontSize; }
            set { this.originalBodyFontSize = value; }
        }

        //本文フォントBold
        private bool isOriginalBodyFontBold = false;
        public virtual bool IsOriginalBodyFontBold
        {
            get { return this.isOriginalBodyFontBold; }
            set { this.isOriginalBodyFontBold = value; }
        }

        //本文フォントItalic
        private bool isOriginalBodyFontItalic = false;
        public virtual bool IsOriginalBodyFontItalic
        {
            get { return this.isOriginalBodyFontItalic; }
            set { this.isOriginalBodyFontItalic = value; }
        }

        //本文フォントStrikeout
        private bool isOriginalBodyFontStrikeout = false;
        public virtual bool IsOriginalBodyFontStrikeout
        {
            get { return this.isOriginalBodyFontStrikeout; }
            set { this.isOriginalBodyFontStrikeout = value; }
        }

        //本文フォントUnderline
        private bool isOriginalBodyFontUnderline = false;
        public virtual bool IsOriginalBodyFontUnderline
        {
            get { return this.isOriginalBodyFontUnderline; }
            set { this.isOriginalBodyFontUnderline = value; }
        }       
        
        //本文フォントColor
        private int originalBodyFontColor;
        public virtual int OriginalBodyFontColor
        {
            get { return this.originalBodyFontColor; }
            set { this.originalBodyFontColor = value; }
        }
        
        //本文フォントのBackground Color
        private int originalBodyBackColor;
        public virtual int OriginalBodyBackColor
        {
            get { return this.originalBodyBackColor; }
            set { this.originalBodyBackColor = value; }
        }

        //表示本文フォント
        private string presentBodyFontName = string.Empty;
        /// <summary>
        /// Present body font values are independent of the original body font values and of the
        /// present subject font values.
        /// </summary>
        public virtual string PresentBodyFontName
        {
            get { return this.presentBodyFontName; }
            set { this.presentBodyFontName = value; }
        }
        
        //表示本文フォント大きさ
        private int presentBodyFontSize = 0;
        public virtual int PresentBodyFontSize
        {
            get { return this.presentBodyFontSize; }
            set { this.presentBodyFontSize = value; }
        }

        //表示本文フォントBold
        private bool isPresentBodyFontBold = false;
        public virtual bool IsPresentBodyFontBold
        {
            get { return this.isPresentBodyFontBold; }
            set { this.isPresentBodyFontBold = value; }
        }

        //表示本文フォントItalic
        private bool isPresentBodyFontItalic = false;
        public virtual bool IsPresentBodyFontItalic
        {
            get { return this.isPresentBodyFontItalic; }
            set { this.isPresentBodyFontItalic = value; }
        }

        //表示本文フォントStrikeout
        private bool isPresentBodyFontStrikeout = false;
        public virtual bool IsPresentBodyFontStrikeout
        {
            get { return this.isPresentBodyFontStrikeout; }
            set { this.isPresentBodyFontStrikeout = value; }
        }

        //表示本文フォントUnderline
        private bool isPresentBodyFontUnderline = false;
        public virtual bool IsPresentBodyFontUnderline
        {
            get { return this.isPresentBodyFontUnderline; }
            set { this.isPresentBodyFontUnderline = value; }
        }       
        
        //表示本文フォントColor
        private int presentBodyFontColor;
        public virtual int PresentBodyFontColor
        {
            get { return this.presentBodyFontColor; }
            set { this.presentBodyFontColor = value; }
        }
        
        //表示本文フォントのBackground Color
        private int presentBodyBackColor;
        public virtual int PresentBodyBackColor
        {
            get { return this.presentBodyBackColor; }
            set { this.presentBodyBackColor = value; }
        }

        //PDAオリジナルデータ-------------------------------------

        //件名フォント
        private string originalPdaSubjectFontName = string.Empty;
        /// <summary>
        /// PDA font properties are not virtual, unlike their desktop counterparts, so a derived
        /// class that overrides desktop font access does not intercept these.
        /// </summary>
        public string OriginalPdaSubjectFontName
        {
            get { return this.originalPdaSubjectFontName; }
            set { this.originalPdaSubjectFontName = value; }
        }

        //件名フォント大きさ
        private int originalPdaSubjectFontSize = 0;
        public int OriginalPdaSubjectFontSize
        {
            get { return this.originalPdaSubjectFontSize; }
            set { this.originalPdaSubjectFontSize = value; }
        }

        //件名フォントBold
        private bool isOriginalPdaSubjectFontBold = false;
        public bool IsOriginalPdaSubjectFontBold
        {
            get { return this.isOriginalPdaSubjectFontBold; }
            set { this.isOriginalPdaSubjectFontBold = value; }
        }

        //件名フォントItalic
        private bool isOriginalPdaSubjectFontItalic = false;
        public bool IsOriginalPdaSubjectFontItalic
        {
            get { return this.isOriginalPdaSubjectFontItalic; }
            set { this.isOriginalPdaSubjectFontItalic = value; }
        }

        //件名フォントStrikeout
        private bool isOriginalPdaSubjectFontStrikeout = false;
        public bool IsOriginalPdaSubjectFontStrikeout
        {
            get { return this.isOriginalPdaSubjectFontStrikeout; }
            set { this.isOriginalPdaSubjectFontStrikeout = value; }
        }

        //件名フォントUnderline
        private bool isOriginalPdaSubjectFontUnderline = false;
        public bool IsOriginalPdaSubjectFontUnderline
        {
            get { return this.isOriginalPdaSubjectFontUnderline; }
            set { this.isOriginalPdaSubjectFontUnderline = value; }
        }
        
        //件名フォントColor
        private int originalPdaSubjectFontColor;
        public int OriginalPdaSubjectFontColor
        {
            get { return this.originalPdaSubjectFontColor; }
            set { this.originalPdaSubjectFontColor = value; }
        }
        
        //件名フォントのBackground Color
        private int originalPdaSubjectBackColor;
        public int OriginalPdaSubjectBackColor
        {
            get { return this.originalPdaSubjectBackColor; }
            set { this.originalPdaSubjectBackColor = value; }
        }

        //PDA表示件名フォント
        private string presentPdaSubjectFontName = string.Empty;
        /// <summary>
        /// The present PDA subject font is a separate set of fields from the present desktop
        /// subject font. Setting one leaves the other at its own value.
        /// </summary>
        public string PresentPdaSubjectFontName
        {
            get { return this.presentPdaSubjectFontName; }
            set { this.presentPdaSubjectFontName = value; }
        }

        //PDA表示件名フォント大きさ
        private int presentPdaSubjectFontSize = 0;
        public int PresentPdaSubjectFontSize
        {
            get { return this.presentPdaSubjectFontSize; }
            set { this.presentPdaSubjectFontSize = value; }
        }

        //PDA表示件名フォントBold
        private bool isPresentPdaSubjectFontBold = false;
        public bool IsPresentPdaSubjectFontBold
        {
            get { return this.isPresentPdaSubjectFontBold; }
            set { this.isPresentPdaSubjectFontBold = value; }
        }

        //PDA表示件名フォントItalic
        private bool isPresentPdaSubjectFontItalic = false;
        public bool IsPresentPdaSubjectFontItalic
        {
            get { return this.isPresentPdaSubjectFontItalic; }
            set { this.isPresentPdaSubjectFontItalic = value; }
        }

        //PDA表示件名フォントStrikeout
        private bool isPresentPdaSubjectFontStrikeout = false;
        public bool IsPresentPdaSubjectFontStrikeout
        {
            get { return this.isPresentPdaSubjectFontStrikeout; }
            set { this.isPresentPdaSubjectFontStrikeout = value; }
        }

        //PDA表示件名フォントUnderline
        private bool isPresentPdaSubjectFontUnderline = false;
        public bool IsPresentPdaSubjectFontUnderline
        {
            get { return this.isPresentPdaSubjectFontUnderline; }
            set { this.isPresentPdaSubjectFontUnderline = value; }
        }
        
        //PDA表示件名フォントColor
        private int presentPdaSubjectFontColor;
        public int PresentPdaSubjectFontColor
        {
            get { return this.presentPdaSubjectFontColor; }
            set { this.presentPdaSubjectFontColor = value; }
        }
        
        //PDA表示件名フォントのBackground Color
        private int presentPdaSubjectBackColor;
        public int PresentPdaSubjectBackColor
        {
            get { return this.presentPdaSubjectBackColor; }
            set { this.presentPdaSubjectBackColor = value; }
        }

        //PDA本文フォント
        private string originalPdaBodyFontName = string.Empty;
        /// <summary>
        /// The PDA body font group repeats the PDA subject group, with the same int color and size
        /// rules.
        /// </summary>
        public string OriginalPdaBodyFontName
        {
            get { return this.originalPdaBodyFontName; }
            set { this.originalPdaBodyFontName = value; }
        }

        //PDA本文フォント大きさ
        private int originalPdaBodyFontSize = 0;
        public int OriginalPdaBodyFontSize
        {
            get { return this.originalPdaBodyFontSize; }
            set { this.originalPdaBodyFontSize = value; }
        }

        //PDA本文フォントBold
        private bool isOriginalPdaBodyFontBold = false;
        public bool IsOriginalPdaBodyFontBold
        {
            get { return this.isOriginalPdaBodyFontBold; }
            set { this.isOriginalPdaBodyFontBold = value; }
        }

        //PDA本文フォントItalic
        private bool isOriginalPdaBodyFontItalic = false;
        public bool IsOriginalPdaBodyFontItalic
        {
            get { return this.isOriginalPdaBodyFontItalic; }
            set { this.isOriginalPdaBodyFontItalic = value; }
        }

        //PDA本文フォントStrikeout
        private bool isOriginalPdaBodyFontStrikeout = false;
        public bool IsOriginalPdaBodyFontStrikeout
        {
            get { return this.isOriginalPdaBodyFontStrikeout; }
            set { this.isOriginalPdaBodyFontStrikeout = value; }
        }

        //PDA本文フォントUnderline
        private bool isOriginalPdaBodyFontUnderline = false;
        public bool IsOriginalPdaBodyFontUnderline
        {
            get { return this.isOriginalPdaBodyFontUnderline; }
            set { this.isOriginalPdaBodyFontUnderline = value; }
        }
        
        //PDA本文フォントColor
        private int originalPdaBodyFontColor;
        public int OriginalPdaBodyFontColor
        {
            get { return this.originalPdaBodyFontColor; }
            set { this.originalPdaBodyFontColor = value; }
        }
        
        //PDA本文フォントのBackground Color
        private int originalPdaBodyBackColor;
        public int OriginalPdaBodyBackColor
        {
            get { return this.originalPdaBodyBackColor; }
            set { this.originalPdaBodyBackColor = value; }
        }

        //PDA表示本文フォント
        private string presentPdaBodyFontName = string.Empty;
        /// <summary>
        /// Present PDA body font values start as an empty name, a size of 0, no styles and colors
        /// of 0, the same as every other font group.
        /// </summary>
        public string PresentPdaBodyFontName
        {
            get { return this.presentPdaBodyFontName; }
            set { this.presentPdaBodyFontName = value; }
        }

        //PDA表示本文フォント大きさ
        private int presentPdaBodyFontSize = 0;
        public int PresentPdaBodyFontSize
        {
            get { return this.presentPdaBodyFontSize; }
            set { this.presentPdaBodyFontSize = value; }
        }

        //PDA表示本文フォントBold
        private bool isPresentPdaBodyFontBold = false;
        public bool IsPresentPdaBodyFontBold
        {
            get { return this.isPresentPdaBodyFontBold; }
            set { this.isPresentPdaBodyFontBold = value; }
        }

        //PDA表示本文フォントItalic
        private bool isPresentPdaBodyFontItalic = false;
        public bool IsPresentPdaBodyFontItalic
        {
            get { return this.isPresentPdaBodyFontItalic; }
            set { this.isPresentPdaBodyFontItalic = value; }
        }

        //PDA表示本文フォントStrikeout
        private bool isPresentPdaBodyFontStrikeout = false;
        public bool IsPresentPdaBodyFontStrikeout
        {
            get { return this.isPresentPdaBodyFontStrikeout; }
            set { this.isPresentPdaBodyFontStrikeout = value; }
        }

        //PDA表示本文フォントUnderline
        private bool isPresentPdaBodyFontUnderline = false;
        public bool IsPresentPdaBodyFontUnderline
        {
            get { return this.isPresentPdaBodyFontUnderline; }
            set { this.isPresentPdaBodyFontUnderline = value; }
        }       
        
        //PDA表示本文フォントColor
        private int presentPdaBodyFontColor;
        public int PresentPdaBodyFontColor
        {
            get { return this.presentPdaBodyFontColor; }
            set { this.presentPdaBodyFontColor = value; }
        }
        
        //PDA表示本文フォントのBackground Color
        private int presentPdaBodyBackColor;
        public int PresentPdaBodyBackColor
        {
            get { return this.presentPdaBodyBackColor; }
            set { this.presentPdaBodyBackColor = value; }
        }
              
        //表示Pdaフォームの高さ
        private int presentPdaFormHeight = 0;
        /// <summary>
        /// The PDA layout block lists present values first and original values after, the reverse
        /// of the desktop blocks. Each is still a separate field with no link between them.
        /// </summary>
        public int PresentPdaFormHeight
        {
            get { return this.presentPdaFormHeight; }
            set { this.presentPdaFormHeight = value; }
        }

        //表示Pdaフォームの幅
        private int presentPdaFormWidth = 0;
        /// <summary>
        /// PDA form size is stored apart from the desktop form size, so the two layouts can differ
        /// freely.
        /// </summary>
        public int PresentPdaFormWidth
        {
            get { return this.presentPdaFormWidth; }
            set { this.presentPdaFormWidth = value; }
        }

        //表示Pda件名ボックスの高さ
        private int presentPdaSubjectHeight = 0;
        public int PresentPdaSubjectHeight
        {
            get { return this.presentPdaSubjectHeight; }
            set { this.presentPdaSubjectHeight = value; }
        }

        //表示Pda件名ボックスの幅
        private int presentPdaSubjectWidth = 0;
        public int PresentPdaSubjectWidth
        {
            get { return this.presentPdaSubjectWidth; }
            set { this.presentPdaSubjectWidth = value; }
        }

        //表示Pda本文ボックスの高さ
        private int presentPdaBodyHeight = 0;
        /// <summary>
        /// As on the desktop, the PDA body box has a height and no width.
        /// </summary>
        public int PresentPdaBodyHeight
        {
            get { return this.presentPdaBodyHeight; }
            set { this.presentPdaBodyHeight = value; }
        }

        //orginalPdaフォームの高さ
        private int originalPdaFormHeight = 0;
        /// <summary>
        /// Original PDA layout values start at 0 and stay independent of the present PDA values
        /// above.
        /// </summary>
        public int OriginalPdaFormHeight
        {
            get { return this.originalPdaFormHeight; }
            set { this.originalPdaFormHeight = value; }
        }

        //originalPdaフォームの幅
        private int originalPdaFormWidth= 0;
        public int OriginalPdaFormWidth
        {
            get { return this.originalPdaFormWidth; }
            set { this.originalPdaFormWidth = value; }
        }

        //original件名ボックスの高さ
        private int originalPdaSubjectHeight = 0;
        public int OriginalPdaSubjectHeight
        {
            get { return this.originalPdaSubjectHeight; }
            set { this.originalPdaSubjectHeight = value; }
        }

        //original件名ボックスの幅 
        private int originalPdaSubjectWidth = 0;
        public int OriginalPdaSubjectWidth
        {
            get { return this.originalPdaSubjectWidth; }
            set { this.originalPdaSubjectWidth = value; }
        }

        //original本文ボックスの高さ
        private int originalPdaBodyHeight = 0;
        public int OriginalPdaBodyHeight
        {
            get { return this.originalPdaBodyHeight; }
            set { this.originalPdaBodyHeight = value; }
        }


        //カレント位置-----------------------------------------

        //orginalカレントID
        private int originalCurrentId = 0;
        /// <summary>
        /// The two current ids are independent of each other and of SearchedCurrentId. All three
        /// start at 0, and none of them moves when another changes.
        /// </summary>
        public int OriginalCurrentId
        {
            get { return this.originalCurrentId; }
            set { this.originalCurrentId = value; }
        }
        //表示カレントID
        private int presentCurrentId = 0;
        /// <summary>
        /// Setting this does not touch OriginalCurrentId, so the two can point at different rows.
        /// </summary>
        public int PresentCurrentId
        {
            get { return this.presentCurrentId; }
            set { this.presentCurrentId = value; }
        }


        //スプリッター位置-------------------------------------

        //originalスプリッターのダイアログ戻り
        private bool isOriginalOrikaesi;
        /// <summary>
        /// Starts false with no initializer. The desktop Orikaesi flags are virtual; the PDA ones
        /// below are not.
        /// </summary>
        public virtual bool IsOriginalOrikaesi
        {
            get { return this.isOriginalOrikaesi; }
            set { this.isOriginalOrikaesi = value; }
        }

        //表示スプリッターのダイアログ戻り
        private bool isPresentOrikaesi;
        public virtual bool IsPresentOrikaesi
        {
            get { return this.isPresentOrikaesi; }
            set { this.isPresentOrikaesi = value; }
        }
        
        //originalPda縦スプリッターのダイアログ戻り
        private bool isOriginalPdaOrikaesi;
        /// <summary>
        /// The PDA Orikaesi flags have plain accessors that a derived class cannot override.
        /// </summary>
        public bool IsOriginalPdaOrikaesi
        {
            get { return this.isOriginalPdaOrikaesi; }
            set { this.isOriginalPdaOrikaesi = value; }
        }

        //表示Pdaスプリッターのダイアログ戻り
        private bool isPresentPdaOrikaesi;
        public bool IsPresentPdaOrikaesi
        {
            get { return this.isPresentPdaOrikaesi; }
            set { this.isPresentPdaOrikaesi = value; }
        }

        //original単一フィーチャー
        private bool isOriginalSingleTextBox;
        /// <summary>
        /// Starts false. The desktop single-text-box flags are virtual, and the PDA pair below is
        /// not.
        /// </summary>
        public virtual bool IsOriginalSingleTextBox
        {
            get { return this.isOriginalSingleTextBox; }
            set { this.isOriginalSingleTextBox = value; }
        }

        //表示単一フィーチャー
        private bool isPresentSingleTextBox;
        public virtual bool IsPresentSingleTextBox
        {
            get { return this.isPresentSingleTextBox; }
            set { this.isPresentSingleTextBox = value; }
        }

        //originalPda単一フィーチャー
        private bool isOriginalPdaSingleTextBox;
        /// <summary>
        /// The PDA single-text-box flags are independent of the desktop ones, so a desktop layout
        /// and a PDA layout can use different modes.
        /// </summary>
        public bool IsOriginalPdaSingleTextBox
        {
            get { return this.isOriginalPdaSingleTextBox; }
            set { this.isOriginalPdaSingleTextBox = value; }
        }

        //表示Pda単一フィーチャー
        private bool isPresentPdaSingleTextBox;
        public bool IsPresentPdaSingleTextBox
        {
            get { return this.isPresentPdaSingleTextBox; }
            set { this.isPresentPdaSingleTextBox = value; }
        }

        //フォーマットバージョン

        //orignial
        private double originalFormatVersion = 0.0;
        /// <summary>
        /// Held as a double with a default of 0.0. Code that compares versions with == should keep
        /// in mind that a value built as 0.1 + 0.2 is not equal to 0.3 in double arithmetic.
        /// </summary>
        public double OriginalFormatVersion
        {
            get { return this.originalFormatVersion; }
            set { this.originalFormatVersion = value; }
        }

        //表示
        private double presentFormatVersion = 0.0;
        /// <summary>
        /// The present version is stored apart from the original version. Nothing here checks that
        /// one is newer or raises it when the other changes.
        /// </summary>
        public double PresentFormatVersion
        {
            get { return this.presentFormatVersion; }
            set { this.presentFormatVersion = value; }
        }
        
        //ReadOnly

        //original
        private bool isOriginalReadOnly;
        /// <summary>
        /// All four read-only flags are virtual, including the PDA pair, unlike the PDA Orikaesi
        /// and single-text-box flags.
        /// </summary>
        public virtual bool IsOriginalReadOnly
        {
            get { return this.isOriginalReadOnly; }
            set { this.isOriginalReadOnly = value; }
        }

        //表示
        private bool isPresentReadOnly;
        public virtual bool IsPresentReadOnly
        {
            get { return this.isPresentReadOnly; }
            set { this.isPresentReadOnly = value; }
        }

        //originalPda
        private bool isOriginalPdaReadOnly;
        /// <summary>
        /// Although it sits among the PDA values, this flag is virtual, so a derived class can
        /// override it along with the desktop read-only flags.
        /// </summary>
        public virtual bool IsOriginalPdaReadOnly
        {
            get { return this.isOriginalPdaReadOnly; }
            set { this.isOriginalPdaReadOnly = value; }
        }

        //表示Pda
        private bool isPresentPdaReadOnly;
        public virtual bool IsPresentPdaReadOnly
        {
            get { return this.isPresentPdaReadOnly; }
            set { this.isPresentPdaReadOnly = value; }
        }

        //ヘーダー　インデックス　配列index==0
        private bool useOriginalHeaderIndex;
        /// <summary>
        /// Starts false. Like the other header and keyword selection values, it is not virtual and
        /// has an original and a present copy.
        /// </summary>
        public bool UseOriginalHeaderIndex
        {
            get { return this.useOriginalHeaderIndex; }
            set { this.useOriginalHeaderIndex = value; }
        }

        /// <summary>
        /// Present counterpart of useOriginalHeaderIndex, with no initializer, so it starts false.
        /// </summary>
        private bool usePresentHeaderIndex;
        public bool UsePresentHeaderIndex
        {
            get { return this.usePresentHeaderIndex; }
            set { this.usePresentHeaderIndex = value; }
        }

        //インデックス
        private bool isOriginalHeaderIndexSelect;
        /// <summary>
        /// Header-index selection and keyword selection are separate bools, so both can be true at
        /// once. Nothing here makes them exclusive.
        /// </summary>
        public bool IsOriginalHeaderIndexSelect
        {
            get { return this.isOriginalHeaderIndexSelect; }
            set { this.isOriginalHeaderIndexSelect = value; }
        }

        private bool isPresentHeaderIndexSelect;
        public bool IsPresentHeaderIndexSelect
        {
            get { return this.isPresentHeaderIndexSelect; }
            set { this.isPresentHeaderIndexSelect = value; }
        }

        //keyword
        private bool isOriginalKeywordSelect;
        /// <summary>
        /// Starts false. Setting it does not clear IsOriginalHeaderIndexSelect or any selected
        /// string.
        /// </summary>
        public bool IsOriginalKeywordSelect
        {
            get { return this.isOriginalKeywordSelect; }
            set { this.isOriginalKeywordSelect = value; }
        }

        private bool isPresentKeywordSelect;
        public bool IsPresentKeywordSelect
        {
            get { return this.isPresentKeywordSelect; }
            set { this.isPresentKeywordSelect = value; }
        }

        //Selected Header ID
        private int originalSelectedHeaderId;
        /// <summary>
        /// Starts at 0 even when no header has been chosen, so the id alone does not show whether a
        /// selection exists. Nothing here ties it to the selection flags above.
        /// </summary>
        public int OriginalSelectedHeaderId
        {
            get { return this.originalSelectedHeaderId; }
            set { this.originalSelectedHeaderId = value; }
        }

        /// <summary>
        /// Independent of OriginalSelectedHeaderId, so original and present selections can name
        /// different headers.
        /// </summary>
        private int presentSelectedHeaderId;
        public int PresentSelectedHeaderId
        {
            get { return this.presentSelectedHeaderId; }
            set { this.presentSelectedHeaderId = value; }
        }

        //Selected Header String
        private string originalSelectedHeaderString;
        /// <summary>
        /// No initializer, so it starts null. Readers must handle null before comparing or
        /// displaying it.
        /// </summary>
        public string OriginalSelectedHeaderString
        {
            get { return this.originalSelectedHeaderString; }
            set { this.originalSelectedHeaderString = value; }
        }

        private string presentSelectedHeaderString;
        public string PresentSelectedHeaderString
        {
            get { return this.presentSelectedHeaderString; }
            set { this.presentSelectedHeaderString = value; }
        }

        //keyword
        private string originalSelectedKeywordString;
        /// <summary>
        /// Separate from the KeyWord property near the top. This one starts null while KeyWord
        /// starts empty, and assigning one does not change the other.
        /// </summary>
        public string OriginalSelectedKeywordString
        {
            get { return this.originalSelectedKeywordString; }
            set { this.originalSelectedKeywordString = value; }
        }

        /// <summary>
        /// Present keyword selection, also null by default and independent of the original one and
        /// of KeyWord.
        /// </summary>
        private string presentSelectedKeywordString;
        public string PresentSelectedKeywordString
        {
            get { return this.presentSelectedKeywordString; }
            set { this.presentSelectedKeywordString = value; }
        }
   }
}
