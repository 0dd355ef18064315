/*
 * Keeps a small settings store in an XML file inside a "config" folder next to the executing
 * assembly's first module: a list of recently opened files, plus the last open and save folders.
 * The constructor builds an empty DataSet schema with Create, then Read merges any existing file
 * into it, trims the file list and loads the two folder paths. Setting OpenPathHistory puts the
 * file at the top of the recent list and stores its folder; setting SavePathHistory stores a
 * folder only. Changes stay in memory until Write is called, and most failures are swallowed
 * silently.
 */
using System;
using System.IO;
using System.Data;
using System.Reflection;

namespace JupiterWin {
	public class AppConfig {
		DataSet	configDs;
		readonly string configFolderName = "config";
		readonly string configFileName = "maruanki.xml";
		readonly string configPath;

		readonly string dsName = "CONFIG";

		readonly string fileHistoryName = "FILE_HISTORY";
		readonly string folderHistoryName = "PATH_HISTORY";

		readonly string openPathKey = "OPEN";
		readonly string savePathKey = "SAVE";
		string openPathHistory = string.Empty;
		string savePathHistory = string.Empty;

		/// <summary>
		/// Maximum number of rows kept in the recent file list, the newly added file included; with
		/// a limit of 0 and a new file, the list still keeps that one row because the count starts
		/// at 1.
		/// </summary>
		public readonly int HistoryLimit;

		DataTable fileHistorys;

		public string OpenPathHistory {
			// Order matters: FillOpenFileHistory reads openPathHistory as a full file path, so it
			// must run before the field is cut down to its directory. Afterwards the getter
			// returns the folder, not the file that was assigned.
			set {
				openPathHistory = value;
				this.FillOpenFileHistory();

				openPathHistory = Path.GetDirectoryName(openPathHistory);
				this.SetPath(openPathKey, openPathHistory);
			}
			get {
				return openPathHistory;
			}
		}

		public string SavePathHistory {
			set {
				savePathHistory = Path.GetDirectoryName(value);
				this.SetPath(savePathKey, savePathHistory);
			}
			get {
				return savePathHistory;
			}
		}

		public DataTable FileHistorys {
			// The setter does nothing, so assignments to this property are discarded.
			set { /* ignore for while */ }
			get { return fileHistorys; }
		}

		public AppConfig(int argHistorylimit) {
			// The path is built in three steps: the module's directory, then the config folder
			// (created if missing, so Write has a place to save), then the file name.
			configPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
			configPath += string.Format("{0}{1}", Path.DirectorySeparatorChar, configFolderName);

			if (!Directory.Exists(configPath)) {
				Directory.CreateDirectory(configPath);
			}

			configPath += string.Format("{0}{1}", Path.DirectorySeparatorChar, configFileName);

			HistoryLimit = argHistorylimit;

			// Create must run first so that ReadXml fills the prepared tables and columns rather
			// than inventing its own.
			this.Create();
			this.Read();
		}

		public void CleanUp(bool fileHistorys, bool openHistory, bool saveHistory) {
			if (fileHistorys) {
				// Clone copies only the structure, so this empties the list; the old table is
				// removed by name first because a DataSet rejects two tables with the same name.
				this.fileHistorys = this.fileHistorys.Clone();

				configDs.Tables.Remove(fileHistoryName);
				configDs.Tables.Add(this.fileHistorys);
			}

			if (openHistory) {
				openPathHistory = string.Empty;
				this.SetPath(openPathKey, openPathHistory);
			}

			if (saveHistory) {
				savePathHistory = string.Empty;
				this.SetPath(savePathKey, savePathHistory);
			}
		}

		public void Write() {
			try {
				// WriteXml replaces the whole file; any exception is discarded, so callers get no
				// sign that a save failed.
				configDs.WriteXml(configPath);
			} catch {
			}
		}

		void FillOpenFileHistory() {
			this.FillOpenFileHistory(true);
		}

		/// <summary>
		/// Rebuilds the recent list as a new table: an optional new row for openPathHistory, then
		/// the old rows newest first, skipping file names already present, until HistoryLimit rows.
		/// Example with limit 3, old rows a, b, c (newest first), adding b: new b, then a, b
		/// skipped, then c, giving b, a, c.
		/// </summary>
		void FillOpenFileHistory(bool isAdd) {
			try {
				DataTable colHistories = configDs.Tables[fileHistoryName];

				DataView dvNewest = new DataView(colHistories);
				dvNewest.Sort = fileHistoryName + "_ACCESS DESC";

				int historyCount = 0;

				DataTable newHistories = colHistories.Clone();

				if (isAdd) {
					DataRow newRow = newHistories.NewRow();

					// Stamping the current time makes this row sort first on the next rebuild.
					newRow[newHistories.TableName + "_ACCESS"] = DateTime.Now;
					newRow[newHistories.TableName + "_FULL_PATH"] = openPathHistory;
					newRow[newHistories.TableName + "_FILENAME"] = Path.GetFileName(openPathHistory);

					newHistories.Rows.Add(newRow);

					historyCount = 1;
				}

				foreach (DataRowView drv in dvNewest) {
					if (historyCount >= this.HistoryLimit) {
						break;
					}
					DataRow newRow = newHistories.NewRow();

					foreach (DataColumn dc in newHistories.Columns) {
						newRow[dc.ColumnName] = drv.Row[dc.ColumnName];
					}

					// Duplicates are matched by file name only, so two same-named files in
					// different folders keep only the newer one. Single quotes are doubled to keep
					// the filter expression valid.
					DataRow[] drs = newHistories.Select(newHistories.TableName + "_FILENAME='" + Convert.ToString(newRow[newHistories.TableName + "_FILENAME"]).Replace("'", "''") + "'");
					if (drs.Length == 0) {
						newHistories.Rows.Add(newRow);
						historyCount++;
					}
				}

				fileHistorys = newHistories;
				configDs.Tables.Remove(fileHistoryName);
				configDs.Tables.Add(fileHistorys);
			} catch {
			}
		}

		/// <summary>
		/// When exactly one row has the key, a one-row table with the new values goes to
		/// Aswan.Modify.Update, and its result replaces PATH_HISTORY. With no match, the row is
		/// imported directly. Any other match count leaves the table unchanged.
		/// </summary>
		void SetPath(string keyName, string folderPath) {
			try {
				DataRow[] drs = configDs.Tables[folderHistoryName].Select(folderHistoryName + "_KEY='" + keyName.Replace("'", "''") + "'");

				DataTable sourceDt = configDs.Tables[folderHistoryName].Clone();
				DataRow newRow = sourceDt.NewRow();

				if (drs.Length == 1) {
					newRow[sourceDt.TableName + "_KEY"] = keyName;
					newRow[sourceDt.TableName + "_FOLDER_PATH"] = folderPath;

					sourceDt.Rows.Add(newRow);

					DataTable resultDt = Aswan.Modify.Update(
						configDs.Tables[folderHistoryName],
						folderHistoryName + "_KEY='" + keyName + "'",
						sourceDt,
						false
						);

					configDs.Tables.Remove(folderHistoryName);
					configDs.Tables.Add(resultDt);
				} else if (drs.Length == 0) {
					newRow[sourceDt.TableName + "_KEY"] = keyName;
					newRow[sourceDt.TableName + "_FOLDER_PATH"] = folderPath;

					sourceDt.Rows.Add(newRow);

					configDs.Tables[folderHistoryName].ImportRow(sourceDt.Rows[0]);
				}
			} catch {
			}
		}

		/// <summary>
		/// Does nothing when the file is absent, leaving both paths empty. After the merge, the
		/// file list is sorted and trimmed without adding a row. Each folder key is loaded in its
		/// own try, so one failure does not block the others.
		/// </summary>
		void Read() {
			if (File.Exists(configPath)) {
				try {
					configDs.ReadXml(configPath);

					try {
						if (configDs.Tables.Contains(fileHistoryName)) {
							this.FillOpenFileHistory(false);
						}
					} catch {
					}

					DataRow[] drs;

					try {
						drs = configDs.Tables[folderHistoryName].Select(folderHistoryName + "_KEY='" + openPathKey.Replace("'", "''") + "'");

						// The value is kept only when exactly one row carries the key; otherwise
						// the field stays empty.
						if (drs.Length == 1) {
							openPathHistory = Convert.ToString(drs[0][folderHistoryName + "_FOLDER_PATH"]);
						}
					} catch {
					}

					try {
						drs = configDs.Tables[folderHistoryName].Select(folderHistoryName + "_KEY='" + savePathKey.Replace("'", "''") + "'");

						if (drs.Length == 1) {
							savePathHistory = Convert.ToString(drs[0][folderHistoryName + "_FOLDER_PATH"]);
						}
					} catch {
					}
				} catch {
				}
			}
		}

		/// <summary>
		/// Column names are prefixed with their table name; the other methods depend on this
		/// because they build column names from TableName plus a suffix.
		/// </summary>
		void Create() {
			DataSet ds = new DataSet(dsName);

			DataTable fileHistory = new DataTable(fileHistoryName);

			DataColumn fileHistory_Access = new DataColumn();
			fileHistory_Access.DataType = System.Type.GetType("System.DateTime");
			fileHistory_Access.ColumnName = fileHistoryName + "_ACCESS";
			fileHistory_Access.AutoIncrement = false;
			fileHistory_Access.Caption = fileHistory_Access.ColumnName;
			fileHistory_Access.ReadOnly = false;
			fileHistory_Access.Unique = false;
			// DateTime.Now is evaluated once here, so any row lacking an access time gets the
			// construction time rather than its own.
			fileHistory_Access.DefaultValue = DateTime.Now;
			fileHistory.Columns.Add(fileHistory_Access);

			DataColumn fileHistory_FullPath = new DataColumn();
			fileHistory_FullPath.DataType = System.Type.GetType("System.String");
			fileHistory_FullPath.ColumnName = fileHistoryName + "_FULL_PATH";
			fileHistory_FullPath.AutoIncrement = false;
			fileHistory_FullPath.Caption = fileHistory_FullPath.ColumnName;
			fileHistory_FullPath.ReadOnly = false;
			fileHistory_FullPath.Unique = false;
			fileHistory_FullPath.DefaultValue = string.Empty;
			fileHistory.Columns.Add(fileHistory_FullPath);

			DataColumn fileHistory_FileName = new DataColumn();
			fileHistory_FileName.DataType = System.Type.GetType("System.String");
			fileHistory_FileName.ColumnName = fileHistoryName + "_FILENAME";
			fileHistory_FileName.AutoIncrement = false;
			fileHistory_FileName.Caption = fileHistory_FileName.ColumnName;
			fileHistory_FileName.ReadOnly = false;
			fileHistory_FileName.Unique = false;
			fileHistory_FileName.DefaultValue = string.Empty;
			fileHistory.Columns.Add(fileHistory_FileName);

			ds.Tables.Add(fileHistory);

			DataTable folderHistory = new DataTable(folderHistoryName);

			DataColumn folderHistory_Key = new DataColumn();
			folderHistory_Key.DataType = System.Type.GetType("System.String");
			folderHistory_Key.ColumnName = folderHistoryName + "_KEY";
			folderHistory_Key.AutoIncrement = false;
			folderHistory_Key.Caption = folderHistory_Key.ColumnName;
			folderHistory_Key.ReadOnly = false;
			// A unique key allows at most one row per key, which fits SetPath's one-row update.
			folderHistory_Key.Unique = true;
			folderHistory_Key.DefaultValue = string.Empty;
			folderHistory.Columns.Add(folderHistory_Key);

			DataColumn folderHistory_FolderPath = new DataColumn();
			folderHistory_FolderPath.DataType = System.Type.GetType("System.String");
			folderHistory_FolderPath.ColumnName = folderHistoryName + "_FOLDER_PATH";
			folderHistory_FolderPath.AutoIncrement = false;
			folderHistory_FolderPath.Caption = folderHistory_FolderPath.ColumnName;
			folderHistory_FolderPath.ReadOnly = false;
			folderHistory_FolderPath.Unique = false;
			folderHistory_FolderPath.DefaultValue = string.Empty;
			folderHistory.Columns.Add(folderHistory_FolderPath);

			ds.Tables.Add(folderHistory);

			configDs = ds;
		}

	}
}
