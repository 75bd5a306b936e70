// Stand-in for the ERP framework's database result handling: DbResultsMap (result code of a command or procedure ->
// the Catalan message, also the translation key), HandleDbExceptions (DbUpdateException -> negative code of the
// SQLite error) and FBDeadlockException.
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace MyApp.Application.Infrastructure.DbMessages
{
    public static class DbResultsMap
    {
        public static string GetDbMessageMap(int dbResult) => dbResult switch
        {
            > 0 => "Operació realitzada correctament",
            0 => "No s'ha pogut realitzar l'operació",
            -5 or -6 => "La base de dades està ocupada, torna-ho a provar",                  // SQLite BUSY / LOCKED
            -19 => "El registre està duplicat o el fan servir altres registres",              // SQLite CONSTRAINT
            _ => "Error en realitzar l'operació"
        };
    }
}

namespace MyApp.Common.Exceptions
{
    public static class HandleDbExceptions
    {
        public static int HandleDbUpdateException(DbUpdateException ex) => ex.InnerException switch
        {
            SqliteException sqlite => -sqlite.SqliteErrorCode,
            _ => -1
        };
    }

    public class FBDeadlockException : Exception
    {
        public FBDeadlockException(string message) : base(message)
        {
        }
    }
}
