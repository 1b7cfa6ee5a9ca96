/*
 * Reads and edits the PermissionsXRoles link table, which pairs permission IDs with role IDs,
 * through the _vdb and _sb members inherited from baseDAM. Each method clears _sb, builds one SQL
 * statement in it, and passes the text to _vdb. The result, or any exception, is turned into an
 * ActionReturn instead of being thrown. The two lookups hand back a DataTable through a ref
 * parameter, and the insert and deletes report their affected row count the same way. Dispose
 * releases _vdb, so the query methods are meant to be used before it.
 */
using System;
using System.Data;
using VistaDB;
using VistaDB.Provider;
using System.Security.Principal;

namespace JALMETO.TEAMLINK.DATA
{
	public class PermissionsXRolesDAM : baseDAM
	{
		#region members

		/// <summary>
		/// Guards Dispose so its cleanup body runs at most once; it is set true on both the
		/// explicit and the finalizer path.
		/// </summary>
		private bool disposed;

		#endregion //members

		#region constructor/destructor/dispose

		public PermissionsXRolesDAM()
			: base()
		{
			disposed = false;
			//init baseDAM
			initDAM();
		}
		/// <summary>
		/// The finalizer passes false, so _vdb and the other inherited members are not touched here
		/// and only the disposed flag changes.
		/// </summary>
		~PermissionsXRolesDAM()
		{
			Dispose(false);
		}

		/// <summary>
		/// dispose of this object
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// Called after the explicit cleanup so the finalizer does not run Dispose(false) again
			// later.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// internal dispose method
		/// </summary>
		/// <param name="disposing"></param>
		private void Dispose(bool disposing)
		{
			try
			{
				if (!this.disposed)
				{
					// Only the explicit Dispose() path releases _vdb and clears the user id and
					// builder; a repeat call skips all of it because disposed is already true.
					if (disposing)
					{
						if (_vdb != null)
						{
							_vdb.Dispose();
							_vdb = null;
						}

						_UserGuid = String.Empty;

						_ue = null;
						_sb = null;
					}
				}
				disposed = true;
			}
			finally
			{
			}
		}

		#endregion //constructor/destructor/dispose

		#region methods

		/// <summary>
		/// With p_RoleID 3 the statement ends "WHERE PermissionsXRoles.RoleID = 3;" and returns
		/// every Permissions column for the permissions linked to that role.
		/// </summary>
		public ActionReturn GetPermissionsByRoleID(int p_RoleID, ref DataTable p_dt)
		{
			ActionReturn ar;
			try
			{
				ClearSb();
				_sb.Append("SELECT Permissions.* FROM PermissionsXRoles INNER JOIN ");
				_sb.Append("Permissions ON PermissionsXRoles.PermissionID = Permissions.PermissionID ");
				_sb.Append("WHERE PermissionsXRoles.RoleID = ");
				_sb.Append(p_RoleID);
				_sb.Append(";");

				DataSet ds = new DataSet();

				ar = _vdb.DatasetSelect(_sb.ToString(),
					"Permissions",
					ref ds);

				// On a failed select, p_dt is replaced with a new empty table instead of keeping
				// what the caller passed in, and _vdb's ActionReturn is returned as is.
				if (ar.Action == false)
				{
					p_dt = new DataTable();
					return ar;
				}

				// The table name must match the "Permissions" name given to DatasetSelect above.
				p_dt = ds.Tables["Permissions"];

				ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				ar = new ActionReturn(false, exc);
			}
			return ar;
		}

		/// <summary>
		/// Mirror of GetPermissionsByRoleID: same join in the other direction, returning Roles
		/// columns and reading back the "Roles" table.
		/// </summary>
		public ActionReturn GetRolesByPermissionID(int p_PermissionID, ref DataTable p_dt)
		{
			ActionReturn ar;
			try
			{
				ClearSb();
				_sb.Append("SELECT Roles.* FROM PermissionsXRoles INNER JOIN ");
				_sb.Append("Roles ON PermissionsXRoles.RoleID = Roles.RoleID ");
				_sb.Append("WHERE PermissionsXRoles.PermissionID = ");
				_sb.Append(p_PermissionID);
				_sb.Append(";");

				DataSet ds = new DataSet();

				ar = _vdb.DatasetSelect(_sb.ToString(),
					"Roles",
					ref ds);

				if (ar.Action == false)
				{
					p_dt = new DataTable();
					return ar;
				}

				p_dt = ds.Tables["Roles"];

				ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				ar = new ActionReturn(false, exc);
			}
			return ar;
		}

		/// <summary>
		/// insert
		/// </summary>
		/// <param name="p_PermissionID">int, PermissionID</param>
		/// <param name="p_RoleID">int, RoleID</param>
		/// <param name="p_NumRecAffected">int by reference, number records changed</param>
		/// <returns>ActionReturn</returns>
		public ActionReturn Insert(int p_PermissionID, int p_RoleID, ref int p_NumRecAffected)
		{
			ActionReturn ar;
			try
			{
				// use string builder
				ClearSb();

				// For permission 5 and role 2 this yields "INSERT INTO PermissionsXRoles
				// (PermissionID, RoleID, CreateWho, CreateWhen )Values(5, 2, " followed by
				// _UserGuid as stored, the current UTC time from SqlPrep.DateTime, and ");".
				_sb.Append("INSERT INTO PermissionsXRoles (");
				_sb.Append("PermissionID, ");
				_sb.Append("RoleID, ");
				_sb.Append("CreateWho, ");
				_sb.Append("CreateWhen ");
				_sb.Append(")Values(");
				_sb.Append(p_PermissionID);
				_sb.Append(", ");
				_sb.Append(p_RoleID);
				_sb.Append(", ");
				_sb.Append(_UserGuid);
				_sb.Append(", ");
				_sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
				_sb.Append(");");

				ar = _vdb.ExecuteNonQuery(_sb.ToString(), out p_NumRecAffected);
				if (ar.Action == false)
				{
					return ar;
				}

				// Only exactly one inserted row counts as success; any other count gives a failed
				// ActionReturn with no exception, while p_NumRecAffected still holds the count.
				if (p_NumRecAffected == 1)
				{
					ar = new ActionReturn(true);
				}
				else
				{
					ar = new ActionReturn(false);
				}
			}
			catch (Exception exc)
			{
				ar = new ActionReturn(false, exc);
			}
			return ar;
		}

		/// <summary>
		/// delete
		/// </summary>
		/// <param name="p_PermissionID">int, PermissionID</param>
		/// <param name="p_RoleID">int, RoleID</param>
		/// <param name="p_NumRecAffected">int by reference, number records changed</param>
		/// <returns>ActionReturn</returns>
		public ActionReturn Delete(int p_PermissionID, int p_RoleID, ref int p_NumRecAffected)
		{
			// Unlike Insert, zero matching rows is still success, so callers must read
			// p_NumRecAffected to know whether a link existed.
			ActionReturn ar;
			try
			{
				ClearSb();
				_sb.Append("DELETE FROM PermissionsXRoles WHERE ");
				_sb.Append("PermissionID = ");
				_sb.Append(p_PermissionID);
				_sb.Append(" AND RoleID = ");
				_sb.Append(p_RoleID);

				int numRecAffected;
				ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRecAffected);
				if (ar.Action == false)
				{
					return ar;
				}
				// The count is copied only on success; on failure p_NumRecAffected keeps the
				// caller's value.
				p_NumRecAffected = numRecAffected;

				ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				ar = new ActionReturn(false, exc);
			}
			return ar;
		}

		/// <summary>
		/// delete - by role - all records (for developer use only)
		/// </summary>
		/// <param name="p_RoleID">int, RoleID</param>
		/// <param name="p_NumRecAffected">int by reference, number records changed</param>
		/// <returns>ActionReturn</returns>
		public ActionReturn DeleteAllByRoleID(int p_RoleID, ref int p_NumRecAffected)
		{
			// Removes every link for the role whatever its permission, with the same success and
			// count rules as Delete.
			ActionReturn ar;
			try
			{
				ClearSb();
				_sb.Append("DELETE FROM PermissionsXRoles WHERE ");
				_sb.Append("RoleID = ");
				_sb.Append(p_RoleID);

				int numRecAffected;
				ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRecAffected);
				if (ar.Action == false)
				{
					return ar;
				}
				p_NumRecAffected = numRecAffected;

				ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				ar = new ActionReturn(false, exc);
			}
			return ar;
		}

		/// <summary>
		/// delete - by permission - all records (for developer use only)
		/// </summary>
		/// <param name="p_PermissionID">int, PermissionID</param>
		/// <param name="p_NumRecAffected">int by reference, number records changed</param>
		/// <returns>ActionReturn</returns>
		public ActionReturn DeleteAllByPermissionID(int p_PermissionID, ref int p_NumRecAffected)
		{
			// Removes every link for the permission whatever its role, with the same success and
			// count rules as Delete.
			ActionReturn ar;
			try
			{
				ClearSb();
				_sb.Append("DELETE FROM PermissionsXRoles WHERE ");
				_sb.Append("PermissionID = ");
				_sb.Append(p_PermissionID);

				int numRecAffected;
				ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRecAffected);
				if (ar.Action == false)
				{
					return ar;
				}
				p_NumRecAffected = numRecAffected;

				ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				ar = new ActionReturn(false, exc);
			}
			return ar;
		}
		#endregion //methods
	}
}
