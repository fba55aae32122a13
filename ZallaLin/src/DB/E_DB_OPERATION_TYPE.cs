/*
 * Kinds of database write: none, insert, update or delete.
 */
namespace ZallaLin.DB
{
    public enum E_DB_OPERATION_TYPE
    {
        none = 0,
        insert,
        update,
        delete
    }
}
