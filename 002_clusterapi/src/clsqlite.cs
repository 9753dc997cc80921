/*
 * Loads a line-based MARC text file into an SQLite database and then reads field values back
 * grouped for clustering. In the file, a line starting with "=LDR" begins a record and other lines
 * such as "=245  10$aTitle" hold its fields. DoSQLite opens the database named by
 * global_connection_string, creates the MARC_DB and MARC_FIELDS tables, and writes one MARC_FIELDS
 * row per selected field line inside a single transaction. DoSQLiteQuery later reads MARC_FIELDS
 * through the same connection string, and it stores a failure message in LastError. DoSQLite has
 * to run first, on a database that does not yet have those tables.
 */
using System;
using System.Collections;
using System.Data.SQLite;
using System.IO;
using System.Text;


namespace cluster_api
{
    public class clsqlite
    {
        public string LastError
        {
            get { return pLastError; }
            set { pLastError = value; }
        }
        public string global_connection_string
        {
            get { return pglobal_connection_string; }
            set { pglobal_connection_string = value; }
        }
        public string TitleTag
        {
            get { return ptitletag; }
            set { ptitletag = value; }
        }
        string pglobal_connection_string = "";
        /// <summary>
        /// DoSQLite reads only the first three characters of this value, so the default "245$a"
        /// matches lines starting with "=245".
        /// </summary>
        string ptitletag = "245$a";
        string pLastError = "";

        /// <summary>
        /// Values are assigned by position, so the command's parameters must already exist in the
        /// order id, title, marc.
        /// </summary>
        SQLiteCommand createControlCommand(SQLiteCommand command, string table, int index, string title, string MARC)
        {
            command.Parameters[0].Value = index;
            command.Parameters[1].Value = title;
            command.Parameters[2].Value = MARC;
            return command;
        }

        SQLiteCommand createFieldCommand(SQLiteCommand command, string table, int index, string field, string subfield, string field_data)
        {
            command.Parameters[0].Value = index;
            command.Parameters[1].Value = field;
            command.Parameters[2].Value = subfield;
            command.Parameters[3].Value = field_data;
            return command;
        }

        SQLiteCommand createFieldCommand(SQLiteCommand command, string table, int index, int findex, string field, string ind1, string ind2, string subfield, string field_data)
        {
            command.Parameters[0].Value = index;
            command.Parameters[1].Value = findex;
            command.Parameters[2].Value = field;
            command.Parameters[3].Value = ind1;
            command.Parameters[4].Value = ind2;
            command.Parameters[5].Value = subfield;
            command.Parameters[6].Value = field_data;
            return command;
        }



        public SQLiteConnection MakeConnection(string host)
        {
            // host is treated as a file path, so "data.db" becomes the connection string
            // "uri=file:data.db".
            return new SQLiteConnection("uri=file:" + host);
        }

        /// <summary>
        /// fields lists three-character tags to keep, or has "all" as its first element to keep
        /// every tag. With an empty array, any line whose tag is not found throws at fields[0].
        /// </summary>
        public void DoSQLite(string marc_file, string[] fields)
        {
            string line;

            using (var con = MakeConnection(global_connection_string))
            {
                con.Open();


                SQLiteCommand command = con.CreateCommand();
                command.CommandText = "PRAGMA synchronous = OFF";
                command.ExecuteNonQuery();
                command.CommandText = "PRAGMA page_size = 4096";
                command.ExecuteNonQuery();
                command.CommandText = "PRAGMA cache_size = 10000";
                command.ExecuteNonQuery();
                command.CommandText = "PRAGMA encoding=\"UTF-8\"";
                command.ExecuteNonQuery();
                // All inserts share this one transaction, which commits at the end. If an
                // exception escapes before then, nothing is kept.
                SQLiteTransaction sqlite_transaction = con.BeginTransaction();
                SQLiteCommand create_command = con.CreateCommand();

                command.CommandText = "INSERT INTO MARC_FIELDS ( cid, fid, field, ind1, ind2, subfield, field_data ) VALUES (@cid, @fid, @field,@ind1, @ind2, @subfield, @field_data )";
                command.Parameters.AddWithValue("@cid", 0);
                command.Parameters.AddWithValue("@fid", 0);
                command.Parameters.AddWithValue("@field", "");
                command.Parameters.AddWithValue("@ind1", "");
                command.Parameters.AddWithValue("@ind2", "");
                command.Parameters.AddWithValue("@subfield", "");
                command.Parameters.AddWithValue("@field_data", "");


                SQLiteCommand controlCommand = con.CreateCommand();
                controlCommand.CommandText = "INSERT INTO MARC_DB (id, title, marc) VALUES (@id, @title, @marc)";
                controlCommand.Prepare();
                controlCommand.Parameters.AddWithValue("@id", 0);
                controlCommand.Parameters.AddWithValue("@title", "");
                controlCommand.Parameters.AddWithValue("@marc", "");



                // There is no IF NOT EXISTS, so running this against a database that already has
                // these tables throws.
                create_command.CommandText = "CREATE TABLE MARC_DB ( id INTEGER PRIMARY KEY, title TEXT, marc TEXT)";
                create_command.ExecuteNonQuery();

                create_command.CommandText = "CREATE TABLE MARC_FIELDS ( cid INTEGER, fid INTEGER, field TEXT, ind1 TEXT, ind2 TEXT, subfield TEXT, field_data TEXT)";
                create_command.ExecuteNonQuery();




                // cid numbers records starting at 1, because each "=LDR" line increments it before
                // any field is read. fid numbers field lines within the current record. For
                // example, "=LDR", "=001 x", "=245 y" give (cid 1, fid 1) and (cid 1, fid 2).
                int cid = 0;
                int fid = 0;
                string curr_line = "";
                string prev_line = "";
                string title_tag = TitleTag;

                Encoding enc8 = new UTF8Encoding(false);
                // The file is read as UTF-8, and byte order marks are not used to detect another
                // encoding.
                StreamReader myFile = new StreamReader(marc_file, enc8, false);
                while (myFile.Peek() > -1)
                {
                    curr_line = myFile.ReadLine();
                    // Blank lines are skipped and do not advance fid.
                    if (curr_line.Trim().Length > 0)
                    {
                        if (curr_line.ToLower().StartsWith("=ldr"))
                        {
                            fid = 0;
                            cid++;
                        }
                        else
                        {
                            fid++;

                            if (curr_line.StartsWith("=" + title_tag.Substring(0, 3)) && (curr_line.IndexOf("$") > -1 && (curr_line.IndexOf("$") + 2 < curr_line.Length)))
                            {
                                try
                                {
                                    line = curr_line.Substring(curr_line.IndexOf("$") + 2);
                                }
                                catch
                                {
                                    line = "";
                                }
                            }

                            string tag = string.Empty;

                            // The tag is characters 1 to 3, so "=245  10$aTitle" gives "245". A
                            // line of four or fewer characters keeps an empty tag.
                            if (curr_line.Length > 4)
                            {
                                tag = curr_line.Substring(1, 3);
                            }


                            string ind1 = "";
                            string ind2 = "";
                            // Numeric tags below 10 are control fields, which have no indicators.
                            // Other fields take the characters at positions 6 and 7, which are "1"
                            // and "0" in "=245  10$a…". Lines of eight or fewer characters keep
                            // empty indicators.
                            if (helpers.IsNumeric(tag, "") && Convert.ToInt32(tag) < 10)
                            {
                                ind1 = "";
                                ind2 = "";
                            }
                            else
                            {
                                if (curr_line.Length > 8)
                                {
                                    ind1 = curr_line.Substring(6, 1);
                                    ind2 = curr_line.Substring(7, 1);
                                }
                            }
                            if (Array.IndexOf(fields, tag) > -1 || fields[0] == "all")
                            {
                                if (curr_line.IndexOf("$") > -1)
                                {
                                    // The stored data runs from the first "$" to the end of the
                                    // line, with trailing periods and spaces trimmed, so
                                    // "$aTitle." is stored as "$aTitle". The subfield column is
                                    // left empty.
                                    if (curr_line.IndexOf("$6") == -1)
                                    {
                                        createFieldCommand(command, "MARC_FIELDS", cid, fid, tag, ind1, ind2, "", curr_line.Substring(curr_line.IndexOf("$")).TrimEnd(". ".ToCharArray()));
                                        command.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        string[] sfs;
                                        // When a $6 subfield is present, the line is split on "$"
                                        // and rebuilt without pieces whose code is 6 and without
                                        // empty pieces. For example, "$6880-01$aTitle." becomes
                                        // "$aTitle" after trimming.
                                        curr_line = curr_line.Substring(curr_line.IndexOf("$"));
                                        sfs = curr_line.Split("$".ToCharArray());
                                        curr_line = "";
                                        foreach (var sf in sfs)
                                        {
                                            if (!sf.StartsWith("6") && sf.Trim().Length > 0)
                                            {
                                                curr_line += "$" + sf;
                                            }
                                        }
                                        createFieldCommand(command, "MARC_FIELDS", cid, fid, tag, ind1, ind2, "", curr_line.TrimEnd(". ".ToCharArray()));

                                        command.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    // A line with no "$" is stored from position 6 onward. A line
                                    // shorter than seven characters is replaced first so that
                                    // Substring(6) cannot throw, and "Data Error" is stored under
                                    // the original tag.
                                    if (curr_line.Length < 7)
                                    {
                                        curr_line = "=EEE  Data Error";
                                    }

                                    createFieldCommand(command, "MARC_FIELDS", cid, fid, tag, ind1, ind2, "", curr_line.Substring(6).TrimEnd(". ".ToCharArray()));

                                    command.ExecuteNonQuery();
                                }

                            }

                        }
                    }
                    else
                    {
                        prev_line = "";
                    }



                }
                myFile.Close();

                sqlite_transaction.Commit();
                con.Close();

                con.Dispose();
            }
        }


        /// <summary>
        /// Returns one tab-separated line per group, in the form "value\tcount\tcids", or null if
        /// SQLite reports an error.
        /// </summary>
        public string[] DoSQLiteQuery(string[] arrfields)
        {
            ArrayList al = new ArrayList();
            using (var con = MakeConnection(global_connection_string))
            {


                con.Open();


                SQLiteCommand command = con.CreateCommand();
                string f = "";
                int p = 0;
                // This builds one parameterised test per field. For {"245","100"} the result is
                // "field=@f0 or field=@f1 or ", and the TrimEnd below cuts it to "field=@f0 or
                // field=@f1". A null field is compared as "".
                foreach (string field in arrfields)
                {
                    f = f + "field=@f" + p + " or ";
                    command.Parameters.AddWithValue("@f" + p, field ?? "");
                    p++;
                }
                // TrimEnd strips any trailing ' ', 'o' and 'r' characters. This is harmless here
                // because each test ends in a digit. An empty array leaves f empty, which makes
                // invalid SQL, so the call returns null.
                f = f.TrimEnd(" or".ToCharArray());

                // Rows are grouped by UPPER(field_data), so values that differ only in case fall
                // into one group. Each row gives one stored spelling of the value, the number of
                // rows in the group, and their comma-joined cids, for example "$aTitle\t2\t1,3".
                string sql = "SELECT field_data, count(field_data), group_concat(cid) from (Select field_data, cid from MARC_FIELDS " +
                    " where " + f +
                    " order by field_data, cid) group by UPPER(field_data)";

                command.CommandText = sql;

                int counter = 0;
                try
                {
                    SQLiteDataReader reader = command.ExecuteReader();

                    while (reader.Read())
                    {
                        counter += 1;
                        al.Add(reader.GetValue(0).ToString() + "\t" + reader.GetValue(1).ToString() + "\t" + reader.GetValue(2));
                    }

                    reader.Close();
                }
                catch (SQLiteException ex)
                {
                    // A SQLite error discards any partial rows and returns null after recording
                    // the message.
                    LastError = ex.Message;
                    con.Close();
                    return null;
                }
                catch (Exception ex)
                {
                    // Any other error only records the message. The rows read before the failure
                    // are still returned.
                    LastError = ex.Message;
                    con.Close();
                }



                con.Close();

            }
            // The ArrayList is copied into a string array in the order the rows were read.
            string[] ret = new string[al.Count];
            al.CopyTo(ret);
            return ret;


        }



    }
}
