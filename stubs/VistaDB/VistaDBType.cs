// Stand-in for the VistaDB provider: the parameter type enum. Only the members this project calls.
// The stand-in hands every statement to SQLite through Mono.Data.Sqlite; the type given to
// Parameters.Add is kept but the value alone decides how it is bound (see SqlDialect.Value).
namespace VistaDB
{
    public enum VistaDBType
    {
        Int,
        Bit,
        NVarChar,
        NChar,
        VarChar,
        Text,
        Memo,
        Image,
        UniqueIdentifier,
        DateTime
    }
}
