/*
 * Runs SQL against a VistaDB database reached through DbConn.MasterDbConnectionString and reports
 * success or failure as an ActionReturn instead of throwing. SelectDataReader works through one
 * connection and command that live as long as the object and are released by Dispose.
 * DatasetUpdate, ExecuteNonQuery and ExecuteScalar each take a fresh connection from GetConnection
 * and close it before returning. DatasetSelect leaves connection handling to its data adapter. On
 * failure each method puts the SQL text it was given into the error message and resets its out
 * value, and SqlText quotes string values for building those SQL texts.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Each instance creates a connection and a command, and the constructor binds the command to
    /// that connection; of the methods shown, only SelectDataReader and Dispose use this pair. The
    /// class does not declare IDisposable, so a using block cannot release it and callers must call
    /// Dispose themselves.
    /// </summary>
    public class VistaDbHelper
    {
        #region Fields

        // VistaDB 接続オブジェクト
        protected VistaDBConnection _conn = new VistaDBConnection(DbConn.MasterDbConnectionString);

        // コマンドオブジェクト
        protected VistaDBCommand _cmd = new VistaDBCommand();

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VistaDbHelper()
        {
            // Command
            _cmd.Connection = _conn;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Command, Connection を除去する。
        /// </summary>
        public void Dispose()
        {
            // Each block sets its field to null at the end, so a second Dispose call skips both
            // blocks instead of touching disposed objects.
            if (_cmd != null)
            {
                // Command.Connection を除去する
                if (_cmd.Connection.State != ConnectionState.Closed)
                {
                    // _cmd.Connection is the object the constructor took from _conn, so after this
                    // close the state check on _conn below finds it already closed and only
                    // disposes it.
                    _cmd.Connection.Close();
                }
                _cmd.Dispose();
                _cmd = null;
            }

            if (_conn != null)
            {
                // Connection を除去する
                if (_conn.State != ConnectionState.Closed)
                {
                    _conn.Close();
                }
                _conn.Dispose();
                // After this, a SelectDataReader call throws at _conn.Open inside its try and
                // returns a failed ActionReturn.
                _conn = null;
            }
        }

        #endregion

        #region DatasetSelect(DataSetへSELECTした結果を取得する)

        /// <summary>
        /// DataSetへSELECTした結果を取得する
        /// </summary>
        /// <param name="p_sql">SQL文</param>
        /// <param name="p_tbl">ＤｕｍｍｙテーブルＮａｍｅ</param>
        /// <param name="p_ds">取得データ</param>
        /// <returns></returns>
        public ActionReturn DatasetSelect(string p_sql, string p_tbl, ref DataSet p_ds)
        {
            // The adapter is built from the connection string, so it makes its own connection,
            // which Fill opens and closes around the query; _conn is not involved.
            try
            {

                //DataAdapterを取得する
                VistaDBDataAdapter p_da = new VistaDBDataAdapter(p_sql, DbConn.MasterDbConnectionString);

                //DataSetへSELECTした結果を取得する
                p_da.Fill(p_ds, p_tbl);

                // Reached only when Fill succeeds.
                p_da.Dispose();
                p_da = null;

            }
            catch (Exception ex)
            {
                // The message gives the method name, the SQL and the table name in brackets, e.g.
                // "Error in VistaDbHelper.DatasetSelect. SQL = [SELECT * FROM T], TableName = [T].
                // ", and the exception travels with it in the ActionReturn.
                StringBuilder sb = new StringBuilder();
                sb.Append("Error in VistaDbHelper.DatasetSelect. ");
                sb.Append("SQL = [");
                sb.Append(p_sql);
                sb.Append("], TableName = [");
                sb.Append(p_tbl);
                sb.Append("]. ");

                return new ActionReturn(false, sb.ToString(), ex);
            }

            // The rows read are in p_ds under the table name p_tbl; Fill adds to an existing table
            // of that name rather than replacing it, so a caller wanting only fresh rows passes an
            // empty DataSet or a cleared table.
            return new ActionReturn(true);

        }
        #endregion

        #region DatasetUpdate(DataSetのデータで更新する)

        /// <summary>
        /// DataSetのデータで更新する
        /// </summary>
        /// <param name="p_sqlSelect">SELECT文</param>
        /// <param name="p_sqlInsert">Insert文</param>
        /// <param name="p_sqlUpdate">Update文</param>
        /// <param name="p_sqlDelete">Delete文</param>
        /// <param name="p_tbl">ＤｕｍｍｙテーブルＮａｍｅ</param>
        /// <param name="p_ds">更新データ</param>
        /// <returns></returns>
        public ActionReturn DatasetUpdate(string p_sqlSelect, string p_sqlInsert, string p_sqlUpdate, string p_sqlDelete, string p_tbl, ref DataSet p_ds)
        {
            // A new connection owned by this call; it is closed and disposed on both the success
            // path and the failure path.
            VistaDBConnection conn = GetConnection();

            try
            {
                // Opened before the commands are prepared, since all four are prepared against
                // this connection.
                conn.Open();

                //データアダプタを用意する。
                VistaDBDataAdapter da = new VistaDBDataAdapter();

                //Command(Select)を用意する
                VistaDBCommand cmdSelect = new VistaDBCommand();
                cmdSelect.CommandType = CommandType.Text;
                cmdSelect.CommandText = p_sqlSelect;
                // The four commands share one connection, opened above and closed after
                // da.Update, so Prepare and Update run against it.
                cmdSelect.Connection = conn;
                cmdSelect.Prepare();

                //Command(Insert)を用意する
                VistaDBCommand cmdInsert = new VistaDBCommand();
                cmdInsert.CommandType = CommandType.Text;
                cmdInsert.CommandText = p_sqlInsert;
                cmdInsert.Connection = conn;
                cmdInsert.Prepare();

                //Command(Update)を用意する
                VistaDBCommand cmdUpdate = new VistaDBCommand();
                cmdUpdate.CommandType = CommandType.Text;
                cmdUpdate.CommandText = p_sqlUpdate;
                cmdUpdate.Connection = conn;
                cmdUpdate.Prepare();

                //Command(Delete)を用意する
                VistaDBCommand cmdDelete = new VistaDBCommand();
                cmdDelete.CommandType = CommandType.Text;
                cmdDelete.CommandText = p_sqlDelete;
                cmdDelete.Connection = conn;
                cmdDelete.Prepare();


                //Command(Select,Insert,Update,Delete)を設定する
                da.SelectCommand = cmdSelect;
                // The adapter picks one command per changed row: Added rows go through
                // InsertCommand, Modified rows through UpdateCommand and Deleted rows through
                // DeleteCommand, while unchanged rows are skipped; Update does not run
                // SelectCommand.
                da.InsertCommand = cmdInsert;
                da.UpdateCommand = cmdUpdate;
                da.DeleteCommand = cmdDelete;


                //DataSetのデータで更新する
                da.Update(p_ds, p_tbl);

                // By now da.Update has accepted the changes on the rows it wrote, so passing the
                // same DataSet again does not resend them.
                cmdSelect.Dispose();
                cmdSelect = null;

                cmdInsert.Dispose();
                cmdInsert = null;

                cmdUpdate.Dispose();
                cmdUpdate = null;

                cmdDelete.Dispose();
                cmdDelete = null;

                da.Dispose();
                da = null;

                // Closed only after Update, because every command above runs on this one open
                // connection.
                conn.Close();
                conn.Dispose();

            }
            catch (Exception ex)
            {
                // No transaction wraps the update, so rows written before the failure stay
                // written; an update or delete that affects zero rows also lands here, since the
                // adapter raises DBConcurrencyException for it.
                conn.Close();
                conn.Dispose();

                StringBuilder sb = new StringBuilder();
                sb.Append("Error in VistaDbHelper.DatasetUpdate. ");
                sb.Append("SQLSelect = [");
                sb.Append(p_sqlSelect);
                sb.Append("], SQLInsert = [");
                sb.Append(p_sqlInsert);
                sb.Append("], SQLUpdate = [");
                sb.Append(p_sqlUpdate);
                sb.Append("], SQLDelete = [");
                sb.Append(p_sqlDelete);
                sb.Append("], TableName = [");
                sb.Append(p_tbl);
                sb.Append("]. ");

                return new ActionReturn(false, sb.ToString(), ex);
            }

            return new ActionReturn(true);
        }

        #endregion
 
        #region SELECT文を発行する

        /// <summary>
        /// SELECT文を発行する
        /// </summary>
        /// <param name="p_sql">SQL文</param>
        /// <param name="p_dr">VistaDBDataReader</param>
        /// <returns></returns>
        public ActionReturn SelectDataReader(string p_sql, out VistaDBDataReader p_dr)
        {

            // The shared _conn opened here stays open after a successful return and closes only
            // when the caller closes the returned reader.
            try
            {
                //接続を開く
                _conn.Open();

                //コマンドの種類
                _cmd.CommandType = CommandType.Text;

                //対象のSQL
                _cmd.CommandText = p_sql;

                _cmd.Prepare();

                // The reader is returned open on the shared _conn; CommandBehavior.CloseConnection
                // closes that connection when the caller closes the reader, so the next
                // SelectDataReader call can open it again.
                p_dr = _cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {

                // Gives the out parameter a value on failure; callers check the ActionReturn
                // before touching the reader.
                p_dr = null;

                StringBuilder sb = new StringBuilder();
                sb.Append("Error in VistaDbHelper.SelectDataReader. ");
                sb.Append("SQL = [");
                sb.Append(p_sql);
                sb.Append("]. ");

                return new ActionReturn(false, sb.ToString(), ex);
            }

            return new ActionReturn(true);
        }

        #endregion

        #region ExecuteNonQuery(戻り値はない処理)

        /// <summary>
        /// ExecuteNonQuery(戻り値はない処理)
        /// </summary>
        /// <param name="p_sql">対象SQL文</param>
        /// <returns>影響を受けた行数</returns>
        public ActionReturn ExecuteNonQuery(string p_sql, out int p_affectedRowNum)
        {
            // r is assigned on both the success branch and the failure branch, so the method
            // returns one of those two results.
            ActionReturn r = null;

            //Connectionを取得
            VistaDBConnection conn = GetConnection();

            // The command is bound to conn inside the try, so once that step has run,
            // cmd.Connection and conn are the same object in the finally block.
            VistaDBCommand cmd = new VistaDBCommand();

            try
            {
                //接続を開く
                conn.Open();

                //コマンドの種類
                cmd.CommandType = CommandType.Text;

                //対象のSQL
                cmd.CommandText = p_sql;

                cmd.Connection = conn;

                cmd.Prepare();

                //SQL文実行
                p_affectedRowNum = cmd.ExecuteNonQuery();

                // Example: an UPDATE matching 3 rows leaves p_affectedRowNum at 3 with a
                // successful result.
                r = new ActionReturn(true);

            }
            catch (Exception ex)
            {
                // A failure reports 0, the same count as a statement that touched no rows, so only
                // the ActionReturn tells the two apart.
                p_affectedRowNum = 0;

                StringBuilder sb = new StringBuilder();
                sb.Append("Error in VistaDbHelper.ExecuteNonQuery. ");
                sb.Append("SQL = [");
                sb.Append(p_sql);
                sb.Append("]. ");

                r = new ActionReturn(false, sb.ToString(), ex);
                
            }
            finally
            {
                // Closes the connection through the command, after which the conn block below
                // finds it closed and only disposes it; if the failure came before cmd.Connection
                // was set, that property is null and the conn block does the closing.
                if (cmd != null)
                {
                    if (cmd.Connection != null)
                    {
                        if (cmd.Connection.State == ConnectionState.Open)
                        {
                            cmd.Connection.Close();
                        }
                    }
                    cmd.Dispose();
                    cmd = null;
                }
                                
                if (conn != null)
                {
                    //接続が開いているかどうかをチェック
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                    conn = null;
                }
            }

            return r;
        }

        #endregion

        #region ExecuteScalar(戻り値が1つの処理)

        /// <summary>
        /// ExecuteScalar(戻り値が1つの処理)
        /// </summary>
        /// <param name="p_sql">対象SQL文</param>       
        /// <returns>実行結果</returns>
        public ActionReturn ExecuteScalar(string p_sql, out object p_obj)
        {
            // Follows the same open, run and release pattern as ExecuteNonQuery, returning a
            // single value instead of a row count.
            ActionReturn r = null;

            //Connectionを取得
            VistaDBConnection conn = GetConnection();
            VistaDBCommand cmd = new VistaDBCommand();

            try
            {
                //接続を開く
                conn.Open();

                //コマンドの種類
                cmd.CommandType = CommandType.Text;

                //対象のSQL
                cmd.CommandText = p_sql;
                cmd.Connection = conn;

                cmd.Prepare();

                //SQL文実行
                p_obj = cmd.ExecuteScalar();

                // p_obj holds the first column of the first row; ExecuteScalar gives null when the
                // query returns no rows and DBNull.Value when that cell is NULL.
                r = new ActionReturn(true);

            }
            catch (Exception ex)
            {

                // A failure also yields null, the same as a query with no rows, so check the
                // ActionReturn before reading p_obj.
                p_obj = null;

                StringBuilder sb = new StringBuilder();
                sb.Append("Error in VistaDbHelper.ExecuteScalar. ");
                sb.Append("SQL = [");
                sb.Append(p_sql);
                sb.Append("]. ");

                r = new ActionReturn(false, sb.ToString(), ex);
            }
            finally
            {
                // Same closing order as ExecuteNonQuery: close through the command, then dispose
                // the connection.
                if (cmd != null)
                {
                    if (cmd.Connection != null)
                    {
                        if (cmd.Connection.State == ConnectionState.Open)
                        {
                            cmd.Connection.Close();
                        }
                    }
                    cmd.Dispose();
                    cmd = null;
                }
                
                if (conn != null)
                {
                    //接続が開いているかどうかをチェック
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                    conn = null;
                }
            }

            return r;
        }

        #endregion

        #region GetConnection(Connectionを取得)

        /// <summary>
        /// Connectionを取得
        /// </summary>
        /// <returns>Connection</returns>
        public VistaDBConnection GetConnection()
        {
            //Connectionを取得
            VistaDBConnection conn = new VistaDBConnection(DbConn.MasterDbConnectionString);

            // Returned unopened, and each call makes a new one; the caller owns it and must open,
            // close and dispose it, as DatasetUpdate, ExecuteNonQuery and ExecuteScalar do.
            return conn;
        }

        #endregion

        #region SQLに渡せるTextに変換する

        /// <summary>
        /// SQLに渡せるTextに変換する
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public string SqlText(string Value)
        {
            // Wraps the value in single quotes and doubles each quote inside it, so O'Brien
            // becomes 'O''Brien'. A null value concatenates as nothing, giving two adjacent
            // quotes, which SQL reads as an empty string rather than NULL.
            return "'" + (Value == null ? Value : Value.Replace("'", "''")) + "'";
        }

        #endregion

    }
}
