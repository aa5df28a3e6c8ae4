/*
 * Checks the DAL's embedded SQL scripts against the SQL Server procedure and table names that the
 * DAL, BLL and model source files use, with regular expressions and without running any SQL.
 * Resource reads an embedded script from the Syletix.DAL assembly. Source reads a source file
 * under the folder that Root finds by walking up from the test output folder to Quadetor.sln. Each
 * test gathers names from one side and asserts that the other side contains them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using QUADETOR.Structures.SMP;
using Xunit;

namespace Quadetor.Tests
{
    /// <summary>
    /// The DAL's SQL is for SQL Server, which is not on these machines: these tests check the
    /// embedded scripts against the names the DAL and the BLL use, not their running.
    /// </summary>
    public class DalSqlTests
    {
        /// <summary>
        /// Loaded once by name; every resource lookup in these tests goes through this assembly.
        /// </summary>
        static readonly Assembly Dal = Assembly.Load("Syletix.DAL");

        [Fact]
        public void RefreshInstallsAScriptForEveryProcedureCalledOrChecked()
        {
            // the filter of SyletixDAL.reinstallStoredProcedures
            Dictionary<string, string> scripts = new Dictionary<string, string>();
            // Keeps resources ending in .sql (any case) whose names contain both DAL_SP_ and
            // StoredProcedures.
            foreach (string res in Dal.GetManifestResourceNames().Where(n => n.ToUpper().EndsWith(".SQL") && n.Contains("DAL_SP_") && n.Contains("StoredProcedures")))
            {
                string text = Resource(res);
                foreach (Match m in Regex.Matches(text, @"CREATE PROCEDURE dbo\.(\w+)"))
                {
                    // Dictionary.Add throws on a repeated key, so two scripts creating the same
                    // procedure fail the test.
                    scripts.Add(m.Groups[1].Value, text);
                }
            }

            // names as ClearSelectedArchiveBy builds them, and every literal name the DAL and BLL use
            List<string> needed = new List<string>();
            foreach (string arc in SmpArchiveBase.archiveNames)
            {
                foreach (string by in new string[] { "Measure", "Identity", "Object" })
                {
                    // Three names per archive name: an archive X gives DAL_SP_ClearArcXByMeasure,
                    // DAL_SP_ClearArcXByIdentity and DAL_SP_ClearArcXByObject.
                    needed.Add("DAL_SP_ClearArc" + arc + "By" + by);
                }
            }
            foreach (string file in new string[] { "Syletix.DAL/src/SyletixDAL.cs", "Syletix.Business/src/SyletixBLL.cs" })
            {
                // Takes quoted literals made of DAL_SP_ or sp plus letters only; the lookahead
                // skips a literal followed by +, so a prefix that is joined to more text is not
                // taken as a whole name.
                foreach (Match m in Regex.Matches(Source(file), "\"((?:DAL_SP_|sp)[A-Za-z]+)\"(?!\\s*\\+)"))
                {
                    needed.Add(m.Groups[1].Value);
                }
            }
            // Shows the regex still finds literals in both files; if it found none, the loop below
            // would pass with nothing checked.
            Assert.Contains("spDropDataTables", needed);
            Assert.Contains("DAL_SP_TruncateArchiveData", needed);

            foreach (string name in needed.Distinct())
            {
                // Asserting first gives a named failure instead of the indexer's
                // KeyNotFoundException.
                Assert.True(scripts.ContainsKey(name), "no embedded script creates " + name);
                string text = scripts[name];
                // the parameters the DAL's callers pass
                if (name == "DAL_SP_StatsByDateAndMeasure")
                {
                    Assert.Contains("@dateStart datetime", text);
                    Assert.Contains("@dateStop datetime", text);
                    Assert.Contains("@id int", text);
                }
                else if (name == "DAL_SP_TruncateArchiveData")
                {
                    Assert.Contains("@dateStart datetime", text);
                    Assert.Contains("@dateEnd datetime", text);
                }
                else if (name != "DAL_SP_WaitFor" && name != "spDropDataTables")
                {
                    Assert.Contains("@id int", text);
                }
            }
            // the Elmer-by-object procedure is checked with the others
            Assert.Contains("\"DAL_SP_ClearArcElmerByObject\")", Source("Syletix.DAL/src/SyletixDAL.cs"));
        }

        [Fact]
        public void InstallTypeTablesFindsOnlyTheEventTypeScript()
        {
            // the filter of SyletixDAL.installTypeTables; it runs the first match only
            string[] found = Dal.GetManifestResourceNames().Where(n => n.ToUpper().EndsWith(".SQL") && n.Contains("Install") && n.Contains("TypeTables")).ToArray();
            // The name must match exactly, and it must be the only match, because
            // installTypeTables runs only the first match.
            Assert.Equal(new string[] { "Syletix.DAL.Sql.InstallTypeTables.sql" }, found);
            string text = Resource(found[0]);
            Assert.Contains("INSERT INTO dbo.EventTypeDB (Num, Name)", text);
            // the log codes SmpArchiveLogDB.Additionalc formats apart
            foreach (int code in new int[] { 0x4, 0x6F, 0x200, 0x201, 0x202, 0x203, 0x204, 0x205, 0x206 })
            {
                // The code is formatted in decimal, so 0x6F is looked for as "(111, N'".
                Assert.Contains("(" + code + ", N'", text);
            }
            Assert.DoesNotContain("CREATE PROCEDURE", text);
        }

        [Fact]
        public void CountAndRangeScriptsGiveEveryArchiveNameTheBllReads()
        {
            string bll = Source("Syletix.Business/src/SyletixBLL.cs");
            // The archive names are the distinct string labels of the BLL's switch cases, and
            // there must be exactly nine.
            List<string> names = Regex.Matches(bll, "case \"(\\w+)\":").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToList();
            Assert.Equal(9, names.Count);
            foreach (string by in new string[] { "Measure", "Identity", "Object" })
            {
                string counts = Resource("Syletix.DAL.Sql.StoredProcedures.DAL_SP_GetRecordCountsBy" + by + ".sql");
                string ranges = Resource("Syletix.DAL.Sql.StoredProcedures.DAL_SP_GetDateRangesBy" + by + ".sql");
                foreach (string name in names)
                {
                    Assert.Contains("'" + name + "' AS Name, COUNT(*) AS cnt", counts);
                    Assert.Contains("'" + name + "' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME", ranges);
                }
            }
            // one table holds both profiles; the flag parts them as ServiceBll stores them
            string sprofile = Resource("Syletix.DAL.Sql.StoredProcedures.DAL_SP_ClearArcSProfileByMeasure.sql");
            Assert.Contains("dbo.SmpArchiveSMProfileRecDB", sprofile);
            Assert.Contains("SxMProfile = 1", sprofile);
            // The MProfile count reads the same SM table with the flag at 0, which sets it apart
            // from the SProfile rows at 1.
            Assert.Contains("'SmpArchiveMProfileRecDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchiveSMProfileRecDB WHERE keymeasName = @id AND SxMProfile = 0",
                Resource("Syletix.DAL.Sql.StoredProcedures.DAL_SP_GetRecordCountsByMeasure.sql"));

            // every table the scripts touch is a class of the XPO model
            string model = string.Concat(Directory.GetFiles(Path.Combine(Root(), "Syletix.Model", "src"), "*.cs").Select(File.ReadAllText));
            foreach (string res in Dal.GetManifestResourceNames())
            {
                // Takes every dbo table name that starts with Smp or ends with TypeDB, from every
                // embedded resource.
                foreach (Match m in Regex.Matches(Resource(res), @"dbo\.(Smp\w+|\w+TypeDB)\b"))
                {
                    // The trailing \b stops a longer class name that merely starts with the table
                    // name from counting.
                    Assert.Matches("class " + m.Groups[1].Value + "\\b", model);
                }
            }
        }

        static string Resource(string name)
        {
            Stream s = Dal.GetManifestResourceStream(name);
            // Fails here if the resource name is wrong, before StreamReader gets a null stream.
            Assert.NotNull(s);
            using (StreamReader r = new StreamReader(s, Encoding.Default))
            {
                return r.ReadToEnd();
            }
        }

        static string Source(string path)
        {
            return File.ReadAllText(Path.Combine(Root(), path));
        }

        static string Root()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Goes up one folder per pass from the test output folder until the solution file is
            // found.
            while (!File.Exists(Path.Combine(dir, "Quadetor.sln")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }
    }
}
