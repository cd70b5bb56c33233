/*
 * Reads licensee details from a key file into an instance that only the static openLizenz factory
 * creates, and falls back to demo mode when that read fails. In demo mode the remaining-record
 * properties take existing counts from the database's demo reader and subtract them from static
 * limits. In demo mode isWorking also checks the creation date of the Personen table against a day
 * window. Licensed instances report int.MaxValue for both counts and always count as working.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data.OleDb;
using System.Data;
using VeldaNia.Key;

namespace VeldaNia.Peanuts
{
    class clsLizenz
    {
        /// <summary>
        /// readLizenzData catches every exception, so a bad or missing path still yields an
        /// instance, only in demo mode.
        /// </summary>
        internal static clsLizenz openLizenz(string KeyFilePfad)
        {
            clsLizenz myLizenz = new clsLizenz();

            myLizenz.readLizenzData(KeyFilePfad);

            return myLizenz;
        }

        internal int maxNewPersonen
        {
            get
            {
                // int.MaxValue stands for no limit and is kept unless the demo branch overwrites
                // it.
                int personen = int.MaxValue;
                if (isDemo)
                {
                    OleDbDataReader datareader = null;
                    try
                    {
                        datareader = Program.Datenbank.ReaderDemo;
                        if (datareader.HasRows && datareader.Read())
                        {
                            // Column 0 of the demo reader holds the existing person count;
                            // maxNewGefallen reads column 1 of the same reader.
                            int vorhandenPersonen = datareader.GetInt32(0);
                            // Clamped at zero: with the current limit of int.MaxValue and 40
                            // existing persons the result is int.MaxValue - 40, and any count at
                            // or above the limit gives 0.
                            personen = vorhandenPersonen < maxDemoPersonen ? maxDemoPersonen - vorhandenPersonen : 0;
                        }
                        else
                        {
                            // -2 marks an empty result and -1 a read failure, so callers can tell
                            // both apart from a real remaining count of zero.
                            personen = -2;
                        }
                    }
                    catch (Exception)
                    {
                        personen = -1;
                    }
                    finally
                    {
                        // The finally block closes the reader on every path, including when Read
                        // or GetInt32 throws.
                        if (datareader != null)
                        {
                            datareader.Close();
                        }
                    }
                }
                return personen;
            }
        }

        internal int maxNewGefallen
        {
            get
            {
                int gefallen = int.MaxValue;
                if (isDemo)
                {
                    OleDbDataReader datareader = null;
                    try
                    {
                        datareader = Program.Datenbank.ReaderDemo;
                        if (datareader.HasRows && datareader.Read())
                        {
                            int vorhandenGefallen = datareader.GetInt32(1);
                            // Same clamp as maxNewPersonen, applied to the second column.
                            gefallen = vorhandenGefallen < maxDemoGefallen ? maxDemoGefallen - vorhandenGefallen : 0;
                        }
                        else
                        {
                            gefallen = -2;
                        }
                    }
                    catch (Exception)
                    {
                        gefallen = -1;
                    }
                    finally
                    {
                        if (datareader != null)
                        {
                            datareader.Close();
                        }
                    }
                }
                return gefallen;
            }
        }

        internal bool isDemo { get { return _isDemo; } }
        internal bool isWorking
        {
            get
            {
                bool funktionsfaehig = true;
                if (_isDemo)
                {
                    // Starts false, so that a failed schema query or a missing Personen table
                    // leaves a demo instance non-working.
                    funktionsfaehig = false;
                    try
                    {
                        OleDbConnection myConnection = Program.Datenbank.Connection;
                        // The restriction array leaves catalog and schema open and filters to the
                        // base table named Personen.
                        DataTable dataTable = myConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, "Personen", "TABLE" });
                        DataTableReader myReader = dataTable.CreateDataReader();
                        if (myReader.Read())
                        {
                            int myOrdinal = myReader.GetOrdinal("DATE_CREATED");
                            DateTime myInitializeDate = myReader.GetDateTime(myOrdinal);
                            myReader.Close();
                            DateTime maxDate = myInitializeDate.AddDays(maxDemoDays);
                            // With a creation date at noon on day 0 and 72 days allowed, the check
                            // passes until just before noon on day 72; a creation date in the
                            // future also fails.
                            funktionsfaehig = maxDate.CompareTo(DateTime.Now) > 0 && myInitializeDate.CompareTo(DateTime.Now) <= 0;
                        }
                    }
                    catch (Exception)
                    {
                        //Fehler beim Öffnen der Datenbank
                    }
                }
                return funktionsfaehig;
            }
        }

        internal string Name { get { return _Name; } }
        internal string Strasse { get { return _Strasse; } }
        internal string PLZOrt { get { return _PLZOrt; } }

        bool _isDemo = true;
        string _Name = "";
        string _Strasse = "";
        string _PLZOrt = "";

        private clsLizenz()
        {
        }

        private static int maxDemoPersonen = int.MaxValue;
        private static int maxDemoGefallen = int.MaxValue;
        /// <summary>
        /// These limits are static, so every instance shares them.
        /// </summary>
        private static int maxDemoDays = 72;

        #region Lesen einer Lizenz
        private void readLizenzData(String Pfad)
        {
            // Any exception, for example a failed key file read or a missing Name, Strasse or
            // PLZOrt entry (the dictionary indexer throws KeyNotFoundException), resets all fields
            // to empty and keeps demo mode.
            try
            {
                XmlNode Lizenznehmer = findElementByName(Security.getKeyFileData(Pfad), "Lizenznehmer");
                Dictionary<string, string> AttLizenz = Security.getNodeAttributs(Lizenznehmer);
                _Name = AttLizenz["Name"];
                _Strasse = AttLizenz["Strasse"];
                _PLZOrt = AttLizenz["PLZOrt"];

                // Demo mode is cleared only after all three attributes have been read.
                _isDemo = false;
            }
            catch (Exception)
            {
                _Name = "";
                _Strasse = "";
                _PLZOrt = "";

                _isDemo = true;
            }
        }

        /// <summary>
        /// Depth-first pre-order search that returns the first descendant element whose name
        /// matches exactly, or null; the start node itself is never tested.
        /// </summary>
        private XmlNode findElementByName(XmlNode node, String Name)
        {
            XmlNode xnode = null;

            foreach (XmlNode xml in node.ChildNodes)
            {
                if (xml.NodeType == XmlNodeType.Element)
                {
                    if (xml.Name.Equals(Name))
                    {
                        xnode = xml;
                        break;
                    }
                    else
                    {
                        // Recursing before moving on means a match deep in an earlier sibling's
                        // subtree wins over a later sibling.
                        xnode = findElementByName(xml, Name);
                        if (xnode != null)
                            break;
                    }
                }
            }
            return xnode;
        }
        #endregion
    }
}
