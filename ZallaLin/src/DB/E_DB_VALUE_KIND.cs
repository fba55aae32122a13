/*
 * Tags a value as none, an explicit value, a maximum or a minimum.
 */
namespace ZallaLin.DB
{
    public enum E_DB_VALUE_KIND
    {
        None = 0,
        Value,
        Max,
        Min
    }
}
