namespace PAP_GoFast_Desktop
{
    /// <summary>
    /// Named forms of the codes in SQL_Connection: SQLDbms of the DBMS_* servers, SQLDml of
    /// SQL_INSERT, SQL_UPDATE and SQL_DELETE.
    /// </summary>
    public static class Enums
    {
        public enum SQLDbms
        {
            MySQLLocalCasa = SQL.SQL_Connection.DBMS_MYSQLLocalCasa,
            MySQLLocalEscola = SQL.SQL_Connection.DBMS_MYSQLLocalEscola,
            MySQLEscola = SQL.SQL_Connection.DBMS_MYSQLEscola,
            MySQLEscolaE = SQL.SQL_Connection.DBMS_MYSQLEscolaE,
            MySQLIberweb = SQL.SQL_Connection.DBMS_MYSQLIberweb
        }

        public enum SQLDml
        {
            Insert = SQL.SQL_Connection.SQL_INSERT,
            Update = SQL.SQL_Connection.SQL_UPDATE,
            Delete = SQL.SQL_Connection.SQL_DELETE
        }
    }
}
