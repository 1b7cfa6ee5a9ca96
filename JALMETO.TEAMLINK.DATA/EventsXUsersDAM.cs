using System;
using System.Data;
using System.Data.Common;

using VistaDB;
using VistaDB.Provider;

namespace JALMETO.TEAMLINK.DATA
{
	#region EventsXUsersDAM class

	/// <summary>
	/// Class para acceder a los datos de la tabla EventsXUsers
	/// </summary>
	public class EventsXUsersDAM : baseDAM, IDisposable
	{
		/// <summary>
		/// Data access for EventsXUsers, where each row records that a user signed up for an event
		/// under a team.
		/// </summary>
		private bool disposed = false; //to detect redundant calls

		#region "Custom functions"

		/// <summary>
		/// Obtiene los registros basados en el campo EventID
		/// </summary>
		/// <param name="p_EventID">EventID, PKEY de la table Events</param>
		/// <param name="p_dt">DataTable con los registros obtenidos</param>
		/// <returns>ActionReturn.Action true si se logro obtener los registro de la BD</returns>
		public ActionReturn GetByEventID(
			System.Int32 p_EventID,
			ref System.Data.DataTable p_dt)
		{
			// On a failed select p_dt is replaced with an empty table, so callers can read Rows
			// without a null check. If an exception is caught instead, p_dt keeps whatever the
			// caller passed in.
			ActionReturn ar = null;
			try
			{
				ClearSb();

				//armo el SQL
				_sb.Append("SELECT * FROM EventsXUsers ");
				_sb.Append("WHERE EventsXUsers.EventID = ");
				_sb.Append(p_EventID);
				_sb.Append(";");

				//obtengo los registro de la BD
				DataSet ds = new DataSet();
				ar = _vdb.DatasetSelect(_sb.ToString(), "EventsXUsers", ref ds);
				if(!ar.Action)
				{
					p_dt = new DataTable();
					return ar;
				}

				// The select's ActionReturn is replaced with a plain success once the table has
				// been taken.
				p_dt = ds.Tables["EventsXUsers"]; //DataTable con los registros
				ar = new ActionReturn(true);
			}
			catch(Exception ex)
			{
				ar = new ActionReturn(false, ex);
			}
			return ar;
		}

		/// <summary>
		/// Elimina los registros de un equipo
		/// </summary>
		/// <param name="p_TeamID">TeamID</param>
		/// <returns>ActionReturn.Action true si se logro eliminar los registro de la BD</returns>
		public ActionReturn DeleteByTeamID(System.Int32 p_TeamID)
		{
			// Removes every sign-up of the team across all events. The ExecuteNonQuery result is
			// returned as is and the count is discarded, so deleting zero rows looks the same as
			// deleting many.
			ActionReturn ar = null;
			try
			{
				ClearSb();

				//armo el SQL
				_sb.Append("DELETE FROM EventsXUsers WHERE ");
				_sb.Append(" TeamID = ");
				_sb.Append(p_TeamID);

				//elimino el registro en la BD
				int numRecAffected;
				ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRecAffected);
			}
			catch(Exception ex)
			{
				ar = new ActionReturn(false, ex);
			}
			return ar;
		}

		/// <summary>
		/// Obtiene los registro dado un TeamID
		/// </summary>
		/// <param name="p_TeamID">TeamID</param>
		/// <param name="p_dt">DataTable con los registro obtenidos de la BD</param>
		/// <returns>ActionReturn.Action true si se obtuvieron los registros de la BD</returns>
		public ActionReturn GetByTeamID(System.Int32 p_TeamID, out System.Data.DataTable p_dt)
		{
            //inicializo el datatable de salida
            p_dt = null;

			// Unlike the ref-based getters, p_dt stays null when the select fails or throws, so
			// callers must test for null rather than for an empty table.
			ActionReturn ar = null;
			try
			{
				ClearSb();

				//armo el SQL para obtener los registros de la BD
				_sb.Append("SELECT * FROM EventsXUsers WHERE ");
				_sb.Append("TeamID = ");
				_sb.Append(p_TeamID);

				//obtengo los registros de la BD
				DataSet ds = new DataSet();
				ar = _vdb.DatasetSelect(_sb.ToString(), "EventsXUsers", ref ds);
				if(ar.Action)
				{
					p_dt = ds.Tables["EventsXUsers"];
				}

				//cierro el dataset para liberar los recursos
				ds.Dispose();
				// The DataSet is disposed only after its table was handed to p_dt, and the caller
				// keeps that table reference.
				ds = null;
			}
			catch(Exception ex)
			{
				ar = new ActionReturn(false, ex);
			}
			return ar;
		}
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public EventsXUsersDAM():base()
		{
			disposed = false;
			initDAM();
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~EventsXUsersDAM()
		{
			// Called from the finalizer with false, so only the disposed flag changes. Managed
			// members such as _vdb may already be finalized and are not touched on this path.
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
					// Only the explicit Dispose path releases _vdb and clears the fields. Setting
					// _vdb to null keeps it from being disposed twice.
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
				// The flag is set outside the check, so a second Dispose() or a later finalizer
				// run does nothing.
				disposed = true;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Obtiene todos los Users asociados a determinado evento
		/// </summary>
		/// <param name="p_EventID">PKEY de evento</param>
		/// <param name="p_dt">DataTable con los registros obtenidos</param>
		/// <returns>ActionReturn.Action true si se obtuvieron los registros</returns>
		public ActionReturn GetUsersByEventID(System.Int32 p_EventID, ref System.Data.DataTable p_dt)
		{
			// Returns Users columns only. A user with several EventsXUsers rows for the event, for
			// example under two teams, comes back once per row. Sign-ups with no matching Users
			// row are left out by the inner join.
			ActionReturn ar = null;
			try
			{
				ClearSb();

				//armo el SQL
				_sb.Append("SELECT Users.* FROM EventsXUsers INNER JOIN ");
				_sb.Append("Users ON EventsXUsers.UserID = Users.UserID ");
				_sb.Append("WHERE EventsXUsers.EventID = ");
				_sb.Append(p_EventID);
				_sb.Append(";");

				//obtengo los registro de la BD
				DataSet ds = new DataSet();
				ar = _vdb.DatasetSelect(_sb.ToString(), "Users", ref ds);
				if(!ar.Action)
				{
					p_dt = new DataTable();
					return ar;
				}

				p_dt = ds.Tables["Users"]; //DataTable con los registros
				ar = new ActionReturn(true);
			}
			catch(Exception ex)
			{
				ar = new ActionReturn(false, ex);
			}
			return ar;
		}

		/// <summary>
		/// Obtiene todos los Events asociados a un User
		/// </summary>
		/// <param name="p_UserID">UserID</param>
		/// <param name="p_dt">DataTable con los registros obtenidos</param>
		/// <returns>ActionReturn.Action true si se obtuvieron los registros</returns>
		public ActionReturn GetEventsByUserID(System.Int32 p_UserID, ref System.Data.DataTable p_dt)
		{
			// Returns Events columns only. An event the user joined under several teams appears
			// once per sign-up row.
			ActionReturn ar = null;
			try
			{
				ClearSb();

				//armo el SQL
				_sb.Append("SELECT Events.* FROM EventsXUsers INNER JOIN ");
				_sb.Append("Events ON EventsXUsers.EventID = Events.EventID ");
				_sb.Append("WHERE EventsXUsers.UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(";");

				//obtengo los registro de la BD
				DataSet ds = new DataSet();
				ar = _vdb.DatasetSelect(_sb.ToString(), "Events", ref ds);
				if(!ar.Action)
				{
					p_dt = new DataTable();
					return ar;
				}

				p_dt = ds.Tables["Events"]; //DataTable con los registros
				ar = new ActionReturn(true);
			}
			catch(Exception ex)
			{
				ar = new ActionReturn(false, ex);
			}
			return ar;
		}

		/// <summary>
		/// Obtiene todos los Events asociados a un User y Team
		/// </summary>
		/// <param name="p_UserID">UserID</param>
		/// <param name="p_TeamID">PKEY del equipo</param>
		/// <param name="p_dt">DataTable con los registros obtenidos</param>
		/// <returns>ActionReturn.Action true si se obtuvieron los registros</returns>
		public ActionReturn GetEventsByUserIDTeamID(System.Int32 p_UserID, System.Int32 p_TeamID, ref System.Data.DataTable p_dt)
		{
			// Both filters must match. A TeamID the user never signed up under gives an empty
			// table, still reported as success.
			ActionReturn ar = null;
			try
			{
				ClearSb();

				//armo el SQL
				_sb.Append("SELECT Events.* FROM EventsXUsers INNER JOIN ");
				_sb.Append("Events ON EventsXUsers.EventID = Events.EventID ");
				_sb.Append("WHERE EventsXUsers.UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(" AND EventsXUsers.TeamID = ");
				_sb.Append(p_TeamID);
				_sb.Append(";");

				//obtengo los registro de la BD
				DataSet ds = new DataSet();
				ar = _vdb.DatasetSelect(_sb.ToString(), "Events", ref ds);
				if(!ar.Action)
				{
					p_dt = new DataTable();
					return ar;
				}

				p_dt = ds.Tables["Events"]; //DataTable con los registros
				ar = new ActionReturn(true);
			}
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }

        /// <summary>
        /// Inserta un registro en la tabla.
        /// </summary>
        /// <param name="p_UserID">User registrado al evento</param>
        /// <param name="p_TeamID">TeamID del equipo al que pertenece el User registrado</param>
        /// <param name="p_EventID">EventID a que el User se registra</param>
        /// <param name="p_NumRecAffected">Número de registros afectados</param>
        /// <returns>True si realizó la inserción</returns>
        public ActionReturn Insert(int p_UserID, int p_TeamID, int p_EventID, ref int p_NumRecAffected)
        {
            // CreateWho comes from _UserGuid, and CreateWhen is taken in UTC at call time rather
            // than from the caller.
            ActionReturn ar = null;
            try
            {
                this.ClearSb();

                _sb.Append("INSERT INTO EventsXUsers (");
                _sb.Append("UserID, ");
                _sb.Append("TeamID, ");
                _sb.Append("EventID, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen ");
                _sb.Append(")Values(");
                _sb.Append(p_UserID); //int
                _sb.Append(", ");
                _sb.Append(p_TeamID);
                _sb.Append(", ");
                _sb.Append(p_EventID);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(_UserGuid)); //string
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow)); //DateTime
                _sb.Append(");");

                // The caller's p_NumRecAffected is passed as the out argument, so its previous
                // value is not kept.
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out p_NumRecAffected);
                if (ar.Action == false)
                {
                    return ar;
                }

                // Success means exactly one row. Any other count becomes a plain failure with no
                // exception attached.
                if (p_NumRecAffected == 1)
                {
                    ar = new ActionReturn(true); //Registro guardado
                }
                else
                {
                    ar = new ActionReturn(false);//Error al tratar de guardar el registro
                }

            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }

        /// <summary>
        /// Elimina un registro de la tabla EventsXUsers.
        /// </summary>
        /// <param name="p_UserID">User registrado al evento</param>
        /// <param name="p_TeamID">TeamID del equipo al que pertenece el User registrado</param>
        /// <param name="p_EventID">EventID a que el User se registra</param>
        /// <param name="p_NumRecAffected">Número de registros afectados</param>
        /// <returns>True si realizó el borrado</returns>
        public ActionReturn Delete(int p_UserID, int p_TeamID, int p_EventID, ref int p_NumRecAffected)
        {
            ActionReturn ar = null;
            try
            {
                this.ClearSb();

                //se usa el grupo conjunto de valores como llave...
                _sb.Append("DELETE FROM EventsXUsers WHERE ");
                // The row is matched on UserID, TeamID and EventID together, so the same user's
                // sign-up for this event under another team is kept.
                _sb.Append("UserID = ");
                _sb.Append(p_UserID);
                _sb.Append(" AND TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND EventID = ");
                _sb.Append(p_EventID);

                // A local receives the count, so p_NumRecAffected is written only on success. On
                // failure the caller's value is left as it was.
                int numRecAffected;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRecAffected);
                // Zero matching rows still counts as success; check p_NumRecAffected to learn
                // whether a sign-up existed.
                if (ar.Action)
                {
                    p_NumRecAffected = numRecAffected;
                    ar = new ActionReturn(true);
                }
                else
                {
                    return ar;
                }

            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }

        /// <summary>
        /// Elimina todos los eventos para los usuarios-grupos registrados a dicho evento.
        /// </summary>
        /// <param name="p_EventID">EventID</param>
        /// <param name="p_NumRecAffected">Numero de registros afectados</param>
        /// <returns></returns>
        public ActionReturn DeleteAllByEventID(int p_EventID, ref int p_NumRecAffected)
        {
            // Removes the event's sign-ups for every user and team, with the same count and
            // success rules as Delete.
            ActionReturn ar = null;
            try
            {
                this.ClearSb();

                _sb.Append("DELETE FROM EventsXUsers WHERE ");
                _sb.Append("EventID = ");
                _sb.Append(p_EventID);

                int numRecAffected;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRecAffected);
                if (ar.Action)
                {
                    p_NumRecAffected = numRecAffected;
                    ar = new ActionReturn(true);
                }
                else
                {
                    return ar;
                }

            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }

        /// <summary>
        /// Elimina todos los eventos asociados a un usuario-grupo.
        /// </summary>
        /// <param name="p_UserID">UserID asociado a un evento</param>
        /// <param name="p_TeamID">TeamID asociado a un evento</param>
        /// <param name="p_NumRecAffected">Numero de registros afectados</param>
        /// <returns>True para estado correcto</returns>
        public ActionReturn DeleteAllByUserIDTeamID(int p_UserID, int p_TeamID, ref int p_NumRecAffected)
        {
            // Removes only this user's sign-ups within this team; the user's rows under other
            // teams remain.
            ActionReturn ar = null;
            try
            {
                this.ClearSb();

                _sb.Append("DELETE FROM EventsXUsers WHERE ");
                _sb.Append("UserID = ");
                _sb.Append(p_UserID);
                _sb.Append(" AND TeamID = ");
                _sb.Append(p_TeamID);

                int numRecAffected;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRecAffected);
                if (ar.Action)
                {
                    p_NumRecAffected = numRecAffected;
                    ar = new ActionReturn(true);
                }
                else
                {
                    return ar;
                }

            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }

        /// <summary>
        /// Elimina todos los eventos asociados a un usuario.
        /// </summary>
        /// <param name="p_UserID">UserID asociado a un evento</param>
        /// <param name="p_NumRecAffected">Numero de registros afectados</param>
        /// <returns>true si resulto la operación con éxito</returns>
        public ActionReturn DeleteAllByUserID(int p_UserID, ref int p_NumRecAffected)
        {
            // Removes the user's sign-ups in every team and every event.
            ActionReturn ar = null;
            try
            {
                this.ClearSb();

                _sb.Append("DELETE FROM EventsXUsers WHERE ");
                _sb.Append("UserID = ");
                _sb.Append(p_UserID);


                int numRecAffected;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRecAffected);
                if (ar.Action)
                {
                    p_NumRecAffected = numRecAffected;
                    ar = new ActionReturn(true);
                }
                else
                {
                    return ar;
                }

            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }
    }//EventsXUsersDAM class
    #endregion
}//namespace
