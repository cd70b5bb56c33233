/*
 * Delegate type for a callback that returns an OleDb data reader for an ID.
 */
using System.Data.OleDb;

namespace VeldaNia.Peanuts
{
    internal delegate OleDbDataReader getSubItems(int ID);
}
