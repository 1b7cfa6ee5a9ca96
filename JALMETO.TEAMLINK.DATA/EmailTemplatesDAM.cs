using System;
using System.Data;
using System.Data.Common;

using VistaDB;
using VistaDB.Provider;

namespace JALMETO.TEAMLINK.DATA
{
	/// <summary>
	/// Data access for EmailTemplates. Insert and Update bind their values as command parameters on
	/// a connection taken from _vdb for that call. The getters and Delete go through _vdb with SQL
	/// text.
	/// </summary>
	public class EmailTemplatesDAM:baseDAM
	{
		private bool disposed = false; //to detect redundant calls

        /// <summary>
		/// Constructor
		/// </summary>
		public EmailTemplatesDAM():base()
		{
			disposed = false;
			initDAM();
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~EmailTemplatesDAM()
		{
			// Finalizer path: only the disposed flag changes, and _vdb is left alone because it
			// may already be finalized.
			Dispose(false);
		}

		/// <summary> 
		/// Dispose() calls the private Dispose(Boolean) 
		/// </summary> 
		public void Dispose() 
		{ 
			Dispose(true); 

			// Take yourself off the finalization queue
			//  to prevent finalization code for this object 
			//  from executing a second time.
			GC.SuppressFinalize(this); 
		} 

		/// <summary> 
		// Dispose(Boolean) 
		// The bulk of the clean-up code is implemented in Dispose(Boolean) 
		// disposing: 
		//              true - called by your code, both managed and unmanaged code released. 
		//              false - called by runtime from inside the finalizer, only unmanaged code released. 
		/// </summary> 
		private void Dispose(bool disposing)
		{
			try
			{
				//to detect redundant calls
				if(!this.disposed)
				{
					if(disposing)
					{ 
						// Dispose all managed resources.
                        if (_vdb != null)
                        {
                            _vdb.Dispose();
                            _vdb = null;
                        }

						//set the global variables to null
						_UserGuid = String.Empty;
						_ue = null;
						_sb = null;
					}
				}
				// Set outside the check, so repeated Dispose calls do nothing.
				disposed = true;
			}
			finally
			{
			}
		}
        
        /// <summary>
        /// Elimina el registro basado en el campo de la llave
		/// </summary>
        /// <param name="p_EmailTemplateID">PKEY(EmailTemplateID)</param>
		/// <returns></returns>
        public ActionReturn Delete(System.Int32 p_EmailTemplateID)
        {
            // The affected count is ignored, so deleting an EmailTemplateID that does not exist
            // still returns true.
            ActionReturn ar = null;
            try
            {
                ClearSb();

                _sb.Append("DELETE FROM EmailTemplates WHERE EmailTemplateID = ");
                _sb.Append(p_EmailTemplateID);

                int numRecAffected;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRecAffected);
                if(!ar.Action)
                {
                    return ar;
                }

                ar = new ActionReturn(true);
            }
            catch(Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }
    
        /// <summary>
		/// Inserta un registro
		/// </summary>
				/// <param name="p_TeamID">TeamID (entero, aloja el ID que dio el server al insertar el registro)</param>
					/// <param name="p_SuperFlag">SuperFlag (bit, determina si el template es super global)</param>
					/// <param name="p_TemplateType">TemplateType (entero, alublica el tipo de template)</param>
					/// <param name="p_TemplateDesc">TemplateDesc (en formato, almacena la descripción del tipo de template)</param>
					/// <param name="p_TemplateSubject">TemplateSubject (en formato, almacena el subject del email que se envía)</param>
					/// <param name="p_TemplateBodyHtml">TemplateBodyHtml (BLOB, almacena el cuerpo del email que se envía)</param>
					/// <param name="p_ReplyEmailAddress">ReplyEmailAddress (en formato, almacena el correo de respuesta)</param>
				/// <returns>True if operation was completed</returns>
		public ActionReturn Insert(
			int p_TeamID,
			bool p_SuperFlag,
			int p_TemplateType,
			string p_TemplateDesc,
			string p_TemplateSubject,
			string p_TemplateBodyHtml,
			string p_ReplyEmailAddress)
		{
			// The connection and command are declared outside try so finally can release them
			// whichever step fails.
			ActionReturn ar = null;
            VistaDBConnection conn = null;
            VistaDBCommand command = null;
            try
            {
				//armando los parámetros
				command = new VistaDBCommand();

				command.Parameters.Add("@TeamID", VistaDBType.Int);
				command.Parameters.Add("@SuperFlag", VistaDBType.Bit);
				command.Parameters.Add("@TemplateType", VistaDBType.Int);
				command.Parameters.Add("@TemplateDesc", VistaDBType.NVarChar);
				command.Parameters.Add("@TemplateSubject", VistaDBType.NVarChar);
				command.Parameters.Add("@TemplateBodyHtml", VistaDBType.Image);
				command.Parameters.Add("@ReplyEmailAddress", VistaDBType.NVarChar);
				command.Parameters.Add("@CreateWho", VistaDBType.NVarChar);
				command.Parameters.Add("@CreateWhen", VistaDBType.DateTime);
				
				command.Parameters["@TeamID"].Value = p_TeamID;
				command.Parameters["@SuperFlag"].Value = p_SuperFlag;
				command.Parameters["@TemplateType"].Value = p_TemplateType;
				command.Parameters["@TemplateDesc"].Value = p_TemplateDesc;
				command.Parameters["@TemplateSubject"].Value = p_TemplateSubject;
				// The body is stored as bytes in an Image column. Readers get a byte array back
				// and must turn it into text with the matching conversion.
				command.Parameters["@TemplateBodyHtml"].Value = _ue.GetBytes(p_TemplateBodyHtml);
				command.Parameters["@ReplyEmailAddress"].Value = p_ReplyEmailAddress;
				// A null _UserGuid is stored as an empty string rather than as a null parameter
				// value.
				command.Parameters["@CreateWho"].Value = _UserGuid ?? String.Empty;
				command.Parameters["@CreateWhen"].Value = System.DateTime.UtcNow;
				
				//armando el query
				this.ClearSb();

				_sb.Append("INSERT INTO EmailTemplates (");
				_sb.Append("TeamID, ");
				_sb.Append("SuperFlag, ");
				_sb.Append("TemplateType, ");
				_sb.Append("TemplateDesc, ");
				_sb.Append("TemplateSubject, ");
				_sb.Append("TemplateBodyHtml, ");
				_sb.Append("ReplyEmailAddress, ");
				_sb.Append("CreateWho, ");
				_sb.Append("CreateWhen, ");
				_sb.Append("ConcurrencyID");
				_sb.Append(") VALUES (");
				_sb.Append("@TeamID, ");//INT
				_sb.Append("@SuperFlag, ");//BIT
				_sb.Append("@TemplateType, ");//INT
				_sb.Append("@TemplateDesc, ");//STRING
				_sb.Append("@TemplateSubject, ");//STRING
				_sb.Append("@TemplateBodyHtml, ");//BLOB
				_sb.Append("@ReplyEmailAddress, ");//STRING
				_sb.Append("@CreateWho, ");//STRING
				// CreateWhen is bound as a DateTime parameter, so no culture-specific text is
				// parsed by the database.
				_sb.Append("@CreateWhen");//DATETIME
				// Every new row starts at ConcurrencyID 1, the value Update must be given on the
				// first edit.
				_sb.Append(", 1);");

                conn = _vdb.GetConnection();
                conn.Open();

                command.Connection = conn;
                command.CommandText = _sb.ToString();
                command.Prepare();

                int numRecAffected = 0;
                numRecAffected = command.ExecuteNonQuery();

                // One inserted row is expected. Zero gives a plain failure with no exception
                // attached.
                if (numRecAffected >= 1)
                {
                    ar = new ActionReturn(true); //Registro guardado
                }
                else
                {
                    ar = new ActionReturn(false); //Error al tratar de guardar el registro
                }
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                // command.Connection is conn here, so it is closed once, and the conn block below
                // only disposes it. This order also covers a failure before command.Connection was
                // set, such as conn.Open throwing.
                if (command != null)
                {
                    if (command.Connection != null)
                    {
                        if (command.Connection.State == ConnectionState.Open)
                        {
                            command.Connection.Close();
                        }
                    }
                    command.Dispose();
                    command = null;
                }
                if (conn != null)
                {
                    if (conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                    conn = null;
                }
            }
            return ar;
		}

		/// <summary>
		/// Actualiza un registro
		/// </summary>
				/// <param name="p_EmailTemplateID">Primary Key</param>
					/// <param name="p_TeamID">TeamID (entero, aloja el ID que dio el server al insertar el registro)</param>
					/// <param name="p_SuperFlag">SuperFlag (bit, determina si el template es super global)</param>
					/// <param name="p_TemplateDesc">TemplateDesc (en formato, almacena la descripción del tipo de template)</param>
					/// <param name="p_TemplateSubject">TemplateSubject (en formato, almacena el subject del email que se envía)</param>
					/// <param name="p_TemplateBodyHtml">TemplateBodyHtml (BLOB, almacena el cuerpo del email que se envía)</param>
					/// <param name="p_ReplyEmailAddress">ReplyEmailAddress (en formato, almacena el correo de respuesta)</param>
				/// <param name="p_ConcurrencyID">ConcurrencyCheck Value</param>
		/// <returns>True if operation was completed</returns>
		public ActionReturn Update(
			int p_EmailTemplateID,
			int p_TeamID,
			bool p_SuperFlag,
			string p_TemplateDesc,
			string p_TemplateSubject,
			string p_TemplateBodyHtml,
			string p_ReplyEmailAddress,
			int p_ConcurrencyID)
		{
			// Update never changes TemplateType or the Create columns.
			ActionReturn ar = null;
            VistaDBConnection conn = null;
            VistaDBCommand command = null;

            try
			{
				//armando los parámetros
				command = new VistaDBCommand();
				
				command.Parameters.Add("@TeamID", VistaDBType.Int);
				command.Parameters.Add("@SuperFlag", VistaDBType.Bit);
				command.Parameters.Add("@TemplateDesc", VistaDBType.NVarChar);
				command.Parameters.Add("@TemplateSubject", VistaDBType.NVarChar);
				command.Parameters.Add("@TemplateBodyHtml", VistaDBType.Image);
				command.Parameters.Add("@ReplyEmailAddress", VistaDBType.NVarChar);
				command.Parameters.Add("@LastChangedWho", VistaDBType.NVarChar);
				command.Parameters.Add("@LastChangedWhen", VistaDBType.DateTime);
				
				command.Parameters["@TeamID"].Value = p_TeamID;
				command.Parameters["@SuperFlag"].Value = p_SuperFlag;
				command.Parameters["@TemplateDesc"].Value = p_TemplateDesc;
				command.Parameters["@TemplateSubject"].Value = p_TemplateSubject;
				command.Parameters["@TemplateBodyHtml"].Value = _ue.GetBytes(p_TemplateBodyHtml);
				command.Parameters["@ReplyEmailAddress"].Value = p_ReplyEmailAddress;
				command.Parameters["@LastChangedWho"].Value = _UserGuid ?? String.Empty;
				command.Parameters["@LastChangedWhen"].Value = System.DateTime.UtcNow;
				
				//armando el query
				this.ClearSb();

				_sb.Append("UPDATE EmailTemplates SET ");
				_sb.Append("TeamID = @TeamID, ");//int
				_sb.Append("SuperFlag = @SuperFlag, ");//bool
				_sb.Append("TemplateDesc = @TemplateDesc, ");//string
				_sb.Append("TemplateSubject = @TemplateSubject, ");//string
				_sb.Append("TemplateBodyHtml = @TemplateBodyHtml, ");//blob
				_sb.Append("ReplyEmailAddress = @ReplyEmailAddress, ");//string
				_sb.Append("LastChangedWho = @LastChangedWho");//string
				_sb.Append(", LastChangedWhen = ");
				_sb.Append("@LastChangedWhen"); //Datetime
				_sb.Append(", ConcurrencyID = ");
				// Optimistic concurrency: the row changes only if its ConcurrencyID still equals
				// the caller's value, and that value is then increased by one. Example: a template
				// read with 4 is saved as 5, and a second update still passing 4 matches no row.
				// At int.MaxValue the +1 wraps to int.MinValue in the default unchecked context.
				_sb.Append(p_ConcurrencyID+1);
				_sb.Append(" WHERE ");
				_sb.Append("EmailTemplateID");
				_sb.Append(" = ");
				_sb.Append(p_EmailTemplateID);
				_sb.Append(" AND ConcurrencyID = ");
				_sb.Append(p_ConcurrencyID);//int

                conn = _vdb.GetConnection();
                conn.Open();

                command.Connection = conn;
                command.CommandText = _sb.ToString();
                command.Prepare();

                int numRecAffected = 0;
                numRecAffected = command.ExecuteNonQuery();

                // Zero rows means either an unknown EmailTemplateID or a ConcurrencyID that
                // changed since the read. Both give the same failure with no exception.
                if (numRecAffected >= 1)
                {
                    ar = new ActionReturn(true);//Update ok
                }
                else
                {
                    ar = new ActionReturn(false);//Operacion fallida
                }

            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                if (command != null)
                {
                    if (command.Connection != null)
                    {
                        if (command.Connection.State == ConnectionState.Open)
                        {
                            command.Connection.Close();
                        }
                    }
                    command.Dispose();
                    command = null;
                }
                if (conn != null)
                {
                    if (conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                    conn = null;
                }
            }
            return ar;
        }

        /// <summary>
        /// Obtiene todos los registros de la tabla.
        /// </summary>
        public ActionReturn GetAll(
            out DataTable p_dt)
        {
            // p_dt is an out parameter, so every path assigns it, the catch included. Callers
            // always receive a table, empty when the select fails.
            ActionReturn ar = null;
            DataSet ds = new DataSet();
            try
            {
                //armo el SQL
                string sqlGetAll = "SELECT * FROM EmailTemplates;";

                ar = _vdb.DatasetSelect(sqlGetAll, "EmailTemplates", ref ds);
                if (!ar.Action)
                {
                    //Fallo la busqueda
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["EmailTemplates"];
                ar = new ActionReturn(true); //Encontrado
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }

        /// <summary>
		/// Obtiene un registro basado en su llave primaria
		/// </summary>
        /// <param name="p_EmailTemplateID">PKEY, Primary Key</param>
        /// <param name="p_dt">Salida, es el datatable que contiene el record obtenido de la BD</param>
		/// <returns></returns>
        public ActionReturn GetByID(int p_EmailTemplateID, out DataTable p_dt)
        {
            // An unknown ID gives an empty table with a true result; check Rows.Count to tell
            // found from missing.
            ActionReturn ar = null;
            DataSet ds = new DataSet();
            try
            {
                //armo el SQL
                string sqlGetByID = "SELECT * FROM EmailTemplates WHERE EmailTemplateID = " + p_EmailTemplateID + ";";

                ar = _vdb.DatasetSelect(sqlGetByID, "EmailTemplates", ref ds);
                if (!ar.Action)
                {
                    //Fallo la busqueda
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["EmailTemplates"];
                ar = new ActionReturn(true); //Encontrado
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }

        /// <summary>
        /// Obtiene todos los templates por tipo de mensaje.
        /// </summary>
        public ActionReturn GetByType(int p_EmailTemplateType, out DataTable p_dt)
        {
            // A type with no templates gives an empty table and still reports success.
            ActionReturn ar = null;
            DataSet ds = new DataSet();
            try
            {
                //armo el SQL
                string sqlGetByID = "SELECT * FROM EmailTemplates WHERE TemplateType = " + p_EmailTemplateType + ";";

                ar = _vdb.DatasetSelect(sqlGetByID, "EmailTemplates", ref ds);
                if (!ar.Action)
                {
                    //Fallo la busqueda
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["EmailTemplates"];
                ar = new ActionReturn(true); //Encontrado
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }
	}
}
