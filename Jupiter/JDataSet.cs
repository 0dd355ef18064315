/*
 * Stores a DataSet as encrypted XML and reads it back into the file schema. Both directions build
 * the same AES instance from the password, so a file opens only with the password it was written
 * with. Reading decrypts the whole file into memory before parsing it, and writing serialises the
 * DataSet to memory before encrypting it.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Jupiter
{
	// ********************************************************************** //
	// * 暗号化ファイルの読み書きクラス
	// ********************************************************************** //
	public class JDataSet
	{
		/// <summary>鍵を作るためのソルト</summary>
		protected static readonly byte[] Salt = Encoding.ASCII.GetBytes("Jupiter.JDataSet");

		#region 読み書き
		/// <summary>
		/// 暗号化されたファイルを復号して、ファイルのスキーマのDataSetへ読み込む。
		/// 暗号化されていないファイルは例外になる。
		/// </summary>
		/// <param name="jCon">Jupiter環境コンテナ</param>
		/// <param name="path">ファイルパス</param>
		/// <param name="password">パスワード</param>
		/// <returns>読み込んだDataSet</returns>
		public static DataSet ReadXml(Container jCon, string path, string password)
		{
			// Reading into the prebuilt schema gives the columns their declared types instead of
			// types inferred from the XML text.
			DataSet ds = CreateDataSet.Create(jCon.IniParameter);
			using (SymmetricAlgorithm aes = CreateAlgorithm(password))
			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
			using (CryptoStream cs = new CryptoStream(fs, aes.CreateDecryptor(), CryptoStreamMode.Read))
			using (MemoryStream ms = new MemoryStream())
			{
				cs.CopyTo(ms);
				ms.Position = 0;
				ds.ReadXml(ms);
			}
			return ds;
		}

		/// <summary>
		/// DataSetをXMLにして、暗号化してファイルへ書き込む。
		/// </summary>
		/// <param name="ds">書き込むDataSet</param>
		/// <param name="path">ファイルパス</param>
		/// <param name="password">パスワード</param>
		public static void WriteXml(DataSet ds, string path, string password)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				ds.WriteXml(ms);
				using (SymmetricAlgorithm aes = CreateAlgorithm(password))
				using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
				using (CryptoStream cs = new CryptoStream(fs, aes.CreateEncryptor(), CryptoStreamMode.Write))
				{
					ms.WriteTo(cs);
				}
			}
		}

		/// <summary>
		/// パスワードから鍵と初期化ベクタを作ったAESを返す。
		/// </summary>
		/// <param name="password">パスワード</param>
		/// <returns>AES</returns>
		protected static SymmetricAlgorithm CreateAlgorithm(string password)
		{
			// Derives key material with PBKDF2, using a fixed salt and 1000 iterations. The first
			// 32 bytes form the AES-256 key and the next 16 form the IV, so one password always
			// yields the same key and IV.
			Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(password, Salt, 1000);
			SymmetricAlgorithm aes = Aes.Create();
			aes.Key = deriveBytes.GetBytes(32);
			aes.IV = deriveBytes.GetBytes(16);
			return aes;
		}
		#endregion
	}
}
