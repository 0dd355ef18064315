/*
 * Imports a CSV file as a new file. It reads the CSV into a string table, starts a new file, and
 * copies each CSV row into the question table by matching column names. It then checks the record
 * count before building the index, selecting the first record and refreshing the screen. If the
 * count check reports an error, the message is shown and a new file is started again.
 */
using Jupiter;
using Aswan;
using System;
using System.Data;
using System.Windows.Forms;

namespace JupiterWin
{
    /// <summary>
    /// Event controls functions. (CSV読込み)
    /// </summary>
    public partial class EventHandler
    {
        #region importCSV( string filePath )
        /// <summary>
        /// CSVファイルを読み込んで新しいファイルにする。
        /// 列は1行目の列名で対応させ、問題IDは1から振り直す。
        /// </summary>
        /// <param name="filePath">CSVファイルパス(空の場合は開くダイアログで選ぶ)</param>
        protected void importCSV( string filePath )
        {
            // An empty path goes through the dialog step, and when that step returns false the
            // import stops before anything is read.
            if( filePath.Equals( string.Empty ) )
            {
                if( !this.targetForm.eventHandler.HasFilePath(
                    this.targetForm.mi_importCSV.Text,
                    this.targetForm.AConfig.OpenPathHistory,
                    this.targetForm.CSVPathFilter,
                    ref filePath ) )
                {
                    return;
                }
            }

            Cursor.Current = Cursors.WaitCursor;
            DataTable csvTable = new FormatExchange().ReadCSV( filePath );
            this.mi_newFile_Click( false );

            string datatableName = targetForm.Jcon.IniParameter.DATATABLE_NAME;
            DataTable dataTable = targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ datatableName ];
            foreach( DataRow csvRow in csvTable.Rows )
            {
                DataRow dataRow = dataTable.NewRow();
                // Ids follow the row count, so on a table that starts empty the rows get ids 1, 2,
                // 3 in CSV order. Any id column in the CSV is ignored.
                dataRow[ datatableName + "_id" ] = dataTable.Rows.Count + 1;
                foreach( DataColumn csvColumn in csvTable.Columns )
                {
                    // Only columns whose names match the question table's are copied. Empty cells
                    // are skipped so that the schema default stays, such as false for the mark.
                    if( dataTable.Columns.Contains( csvColumn.ColumnName ) &&
                        !csvColumn.ColumnName.Equals( datatableName + "_id" ) &&
                        !csvRow[ csvColumn ].Equals( string.Empty ) )
                    {
                        dataRow[ csvColumn.ColumnName ] = csvRow[ csvColumn ];
                    }
                }
                dataTable.Rows.Add( dataRow );
            }

            string errorString = ErrorCheck.RecordCountError( targetForm.Jcon );
            if( !errorString.Equals( string.Empty ) )
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(
                    errorString,
                    targetForm.FormTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1 );
                this.mi_newFile_Click( false );
                return;
            }

            // The index table is read only after this call, and the first record is taken from the
            // index's start key.
            Controller.GetIndexTable( targetForm.Jcon, false );
            CurrentRow curRow = new CurrentRow(
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ] );

            // The hint flag is false, so the first record shows its own text instead of the hint.
            targetForm.Jcon.CurRecord = new CurrentRecord(
                dataTable,
                targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[ targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME ],
                Convert.ToInt64( curRow.BofKeyColumnValue ),
                targetForm.Jcon.PreDataSet.FileSize,
                targetForm.Jcon,
                targetForm.IsSaveMessaging,
                false,
                targetForm.Jcon.PreDataSet.IsPresentReadOnly );

            this.targetForm.AConfig.OpenPathHistory = filePath;
            Cursor.Current = Cursors.Default;
            Presen.subjectResizeCount = 0;
            this.targetForm.presen.ResizeForm();
            this.targetForm.presen.RefreshInitial( true, true, true );
            targetForm.HasDataChanges = true;
        }
        #endregion
    }
}
