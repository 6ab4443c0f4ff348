using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CompressData.MyClass;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CompressData.Tests
{
    /// <summary>
    /// Each test gets an Access file of its own, which the program makes from its shipped schema.
    /// </summary>
    public abstract class DbTest : IDisposable
    {
        protected DbTest()
        {
            DataAccess.DataBase = Path.Combine(Path.GetTempPath(), "CompressData.Tests." + Guid.NewGuid().ToString("N") + ".db");
        }

        public void Dispose()
        {
            File.Delete(DataAccess.DataBase);
        }

        /// <summary>
        /// Runs sql with values bound in order to its parameters.
        /// </summary>
        protected static void Run(string sql, params object[] values)
        {
            DataAccess dac = new DataAccess();
            dac.Createcommand(sql);
            foreach (object value in values) dac.AddParametr("@p", value);
            dac.CmdExeNonQuery();
        }

        protected static DataTable Query(string sql)
        {
            DataAccess dac = new DataAccess();
            dac.Createcommand(sql);
            return dac.ExecuteDataTable();
        }

        protected static void StorePeriod(string table, int season, int year)
        {
            Run("INSERT INTO " + table + "(Code,HCFaslTypeCode,HCYearCode,IsSent) values(@a,@b,@c,@d)", Guid.NewGuid(), season, year, false);
        }

        protected static void StoreZone(string shahrCode, string shahr, int ostanCode, string ostan)
        {
            Run("INSERT INTO Zone(ShahrCode,Shahr,OstanCode,Ostan) values(@a,@b,@c,@d)", decimal.Parse(shahrCode), shahr, ostanCode, ostan);
        }
    }

    /// <summary>
    /// Runs a step that opens modal windows and answers each one, innermost first, with the result
    /// that answer gives for its label (OK when answer is null): a message box's label is its
    /// text, another dialog's is its name. Returns the labels in order.
    /// </summary>
    public static class Dialogs
    {
        public static List<string> Answer(Action step, Func<string, DialogResult> answer = null)
        {
            List<string> seen = new List<string>();
            List<Form> handled = new List<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form open = null;
                foreach (Form form in new ArrayList(Application.OpenForms))
                    if (form.Modal && form.Visible && !handled.Contains(form)) open = form;
                if (open == null) return;
                handled.Add(open);
                FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                string label = text == null ? open.Name : (string)text.GetValue(open);
                seen.Add(label);
                open.DialogResult = answer == null ? DialogResult.OK : answer(label);
            };
            timer.Start();
            try
            {
                step();
            }
            finally
            {
                timer.Dispose();
            }
            return seen;
        }

        public static void Click(Control form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }
    }
}
