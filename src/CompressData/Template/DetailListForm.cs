/*
 * Builds a full-window grid in code. On Load it selects every row of the table named at
 * construction, ordered by Radif, and binds the resulting DataTable, so the columns come from the
 * table itself.
 */
namespace CompressData.Template
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using CompressData.MyClass;

    /// <summary>
    /// A read-only list of the rows stored in one detail table, in Radif order: the body of the
    /// section windows.
    /// </summary>
    public class DetailListForm : TemplateForm
    {
        private readonly string _table;
        private DataGridView dgv;

        public DetailListForm(string table, string title)
        {
            this._table = table;
            this.dgv = new DataGridView();
            // With adding turned off the grid shows no blank new-row line, so its row count equals
            // the stored row count.
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.Dock = DockStyle.Fill;
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.dgv);
            this.Text = title;
            this.Load += new EventHandler(this.DetailListFormLoad);
        }

        private void DetailListFormLoad(object sender, EventArgs e)
        {
            DataAccess dac = new DataAccess();
            dac.Createcommand("select * from " + this._table + " order by Radif");
            this.dgv.DataSource = dac.ExecuteDataTable();
        }
    }
}
