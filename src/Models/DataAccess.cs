/*
 * Wraps one SQLite connection to NavigationMasterDetail.db3 in the user's Personal folder, opened
 * when the object is built. The table is only created on the first save, so reading before any
 * save can meet a missing table; myTableExist checks for it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SQLite;

namespace NavigationMasterDetail.Models
{
    public class DataAccess
    {
        readonly SQLiteConnection database = new SQLiteConnection(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create),
            "NavigationMasterDetail.db3"));

        public bool myTableExist()
        {
            return database.GetTableInfo(nameof(AppTable)).Count > 0;
        }

        public void SaveAppTable(AppTable row)
        {
            database.CreateTable<AppTable>();
            // Insert fails if a row with the same id already exists, so later changes must go
            // through EditAppTable.
            database.Insert(row);
        }

        public void EditAppTable(AppTable row)
        {
            database.Update(row);
        }

        public List<AppTable> GetAllAppTable()
        {
            return database.Table<AppTable>().ToList();
        }
    }
}
