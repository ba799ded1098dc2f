/*
 * A form for arranging the Target records that belong to Common.PubFun.ModID. Records load into
 * the left grid sorted by [Order]. Moving a row up, moving it down or swapping it rewrites [Order]
 * for every left-grid row at once. Rows can also be moved to the right grid; btOK then numbers the
 * left rows first, continues with the right rows, and reloads. Title edits and save-flag clicks
 * are written to the database right away. cellTempValue links the begin-edit and end-edit
 * handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Template_Self_Print
{
    public partial class DataSaveSet : Form
    {
        /// <summary>
        /// Holds a cell's value from when its edit starts. CellEndEdit compares against it to skip
        /// unchanged edits and puts it back when a title is rejected.
        /// </summary>
        object cellTempValue = "";
        /// <summary>
        /// Used only by the SizeChanged handler to rescale the form's controls.
        /// </summary>
        SelfMarketMans.AutoSizeFormClass asc = new SelfMarketMans.AutoSizeFormClass();
        public DataSaveSet()
        {
            InitializeComponent();

            // Column names and header texts are matched by position. This gives the column indexes
            // the handlers use: 0 = No, 1 = TarName, 2 = TarTitle, 3 = Che.
            string n = "No,TarName,TarTitle,Che";
            string t = "NO,对象名,标题,是否保存";
            Common.PubFun.DGWHeadStr(this.dgwDataSource, n, t, false);
            Common.PubFun.DGWHeadStr(this.dgwOrder, n, t, false);

            dgwDataSource.ReadOnly = false;

            // Columns 0, 2 and 3 are made editable here. Column 1 keeps whatever DGWHeadStr set,
            // and TarName is the key every UPDATE matches on.
            dgwDataSource.Columns[0].ReadOnly = false;
            dgwDataSource.Columns[2].ReadOnly = false;
            dgwDataSource.Columns[3].ReadOnly = false;

            // Calls the refresh handler directly so the grid is filled before the form is shown;
            // the handler does not use its arguments.
            btShuaXin_Click(null, null);
        }
        /// <summary>
        /// SQL字符串文本转义
        /// </summary>
        private static string SqlText(string s)
        {
            // Doubles single quotes so a value fits inside a '...' SQL literal, e.g. a'b becomes
            // a''b. Null becomes an empty string.
            return s == null ? "" : s.Replace("'", "''");
        }
        /// <summary>
        /// 指定行上下游切换
        /// </summary>
        /// <param name="flag"></param>
        private void UpDown(bool flag)
        {
            // flag true moves the current record up and false moves it down. Only the TarName,
            // TarTitle and Che cells are swapped with the neighbouring row, so the No column stays
            // in place. For example, moving up from index 2 swaps with index 1.
            DataGridView dgw = dgwDataSource;
            if (dgw == null || dgw.Rows.Count == 0) return;
            // A move up from the first row falls through to nothing, just as a move down from the
            // last row returns.
            if (dgw.CurrentRow.Index == 0 && flag)
            {

            }
            else
            {
                if (dgw.CurrentRow.Index == dgw.Rows.Count - 1 && !flag)
                {
                    return;
                }
                string sname = dgw.CurrentRow.Cells["TarName"].Value.ToString();
                string stitle = dgw.CurrentRow.Cells["TarTitle"].Value.ToString();
                bool cheflag = Convert.ToBoolean(dgw.CurrentRow.Cells["Che"].Value);

                int cur = dgw.CurrentRow.Index - 1;
                if (!flag)
                    cur = dgw.CurrentRow.Index + 1;
                dgw.CurrentRow.Cells["TarName"].Value = dgw.Rows[cur].Cells["TarName"].Value;
                dgw.CurrentRow.Cells["TarTitle"].Value = dgw.Rows[cur].Cells["TarTitle"].Value;
                dgw.CurrentRow.Cells["Che"].Value = dgw.Rows[cur].Cells["Che"].Value;

                dgw.Rows[cur].Cells["TarName"].Value = sname;
                dgw.Rows[cur].Cells["TarTitle"].Value = stitle;
                dgw.Rows[cur].Cells["Che"].Value = cheflag;

                // Moving the current cell to the swapped row makes repeated clicks keep carrying
                // the same record.
                dgw.Rows[cur].Selected = true;
                dgw.CurrentCell = dgw.Rows[cur].Cells[0];

                string sqlupdate = "";
                // Writes positions 1..Count for every left-grid row, matched by TarName. Rows in
                // the right grid keep their stored [Order] until btOK.
                for (int n = 0; n < dgw.Rows.Count; n++)
                {
                    sqlupdate = "update Target set [Order]=" + (n + 1) + "  where ModID=" + Common.PubFun.ModID + " AND TarName='" + SqlText(dgw.Rows[n].Cells["TarName"].Value.ToString()) + "'";
                    Common.PubFun.ExecuteSql(sqlupdate, Common.PubFun.CurDBType);
                }
            }
        }
        private void btUp_Click(object sender, EventArgs e)
        {
            UpDown(true);
        }

        private void btDown_Click(object sender, EventArgs e)
        {
            UpDown(false);
        }
        private void dgwDataSource_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only the title and checkbox columns are tracked.
            if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
            {
                cellTempValue = dgwDataSource.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            }
        }
        private void dgwDataSource_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgw = dgwDataSource;

            //完成文本编辑后，要及时更新数据库
            if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
            {
                // An edit that leaves the value unchanged touches nothing in the database.
                if (Object.Equals(cellTempValue, dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Value))
                {
                    return;
                }
                string name = dgw.Rows[e.RowIndex].Cells["TarName"].Value.ToString();
                string str = "";
                string sqlcom = "";
                str = Convert.ToString(dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                // Only title edits are written here; save-flag changes are written by the
                // CellClick handler.
                if (e.ColumnIndex == 2)
                {
                    // Looks for a Target row in the same ModID that already has the new title. A
                    // false result allows the rename; a true result shows a message and restores
                    // the old title.
                    sqlcom = "select TarTitle from Target  where ModID=" + Common.PubFun.ModID + " AND TarTitle='" + SqlText(str) + "'";
                    bool rrs = Common.PubFun.ExecuteSqlReturnBool(sqlcom, Common.PubFun.CurDBType);
                    if (rrs == false)
                    {
                        sqlcom = "update Target set TarTitle='" + SqlText(str) + "'  where ModID=" + Common.PubFun.ModID + " AND TarName='" + SqlText(name) + "'";
                        Common.PubFun.ExecuteSql(sqlcom, Common.PubFun.CurDBType);
                    }
                    else
                    {
                        MessageBox.Show("标题不能重复!");
                        dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellTempValue;
                    }

                }


            }
        }

        private void dgwDataSource_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on the checkbox column of a real row are handled; header clicks have row
            // index -1.
            if (e.ColumnIndex == 3 && e.RowIndex > -1)
            {
                DataGridView dgw = dgwDataSource;
                string name = dgw.Rows[e.RowIndex].Cells["TarName"].Value.ToString();
                string sqlcom = "";
                string str = "";
                str = Convert.ToString(dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                // Writes the opposite of what the cell held at the click: "False" stores 1, while
                // "True" or anything else stores 0. A Byte makes the SQL read 0 or 1.
                Byte value = 0;
                if (str == "False")
                {
                    value = 1;
                }
                sqlcom = "update Target set SaveFlag=" + value + " where ModID=" + Common.PubFun.ModID + " AND TarName='" + SqlText(name) + "'";
                Common.PubFun.ExecuteSql(sqlcom, Common.PubFun.CurDBType);
            }
        }

        private void dgwDataSource_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right-click only changes the selection, not CurrentRow. The swap in
            // tsmHuanWei_Click works on CurrentRow.
            if (e.Button == MouseButtons.Right && e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                (sender as DataGridView).CurrentRow.Selected = false;
                (sender as DataGridView).Rows[e.RowIndex].Selected = true;

                cms.Show(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y);
            }
        }

        /// <summary>
        /// Swaps the current record with the row whose 1-based number the user types. For example,
        /// "3" gives cur = 2, the third row. After the swap it rewrites [Order] for all left-grid
        /// rows, the same way UpDown does.
        /// </summary>
        private void tsmHuanWei_Click(object sender, EventArgs e)
        {
            string input = Template_Self_Print.InputBox.ShowInputBox("请输入换位行序号", false);
            // Empty or blank input cancels silently.
            if (input.Trim() == string.Empty)
            {
                return;
            }
            // Text rejected by Common.PubFun.IsZNum shows a message and cancels.
            if (!Common.PubFun.IsZNum(input))
            {
                MessageBox.Show("输入行号格式不正确!");
                return;
            }
            // A number too large to read is out of range too (index 0).
            int.TryParse(input, out int index);
            DataGridView dgw = dgwDataSource;
            // Numbers outside 1..Rows.Count are rejected before any index is used.
            if (index < 1 || index > dgw.Rows.Count)
            {
                MessageBox.Show("输入行号超限!");
                return;
            }
            string sname = dgw.CurrentRow.Cells["TarName"].Value.ToString();
            string stitle = dgw.CurrentRow.Cells["TarTitle"].Value.ToString();
            bool sflag = Convert.ToBoolean(dgw.CurrentRow.Cells["Che"].Value);

            int cur = index - 1;
            dgw.CurrentRow.Cells["TarName"].Value = dgw.Rows[cur].Cells["TarName"].Value;
            dgw.CurrentRow.Cells["TarTitle"].Value = dgw.Rows[cur].Cells["TarTitle"].Value;
            dgw.CurrentRow.Cells["Che"].Value = dgw.Rows[cur].Cells["Che"].Value;

            dgw.Rows[cur].Cells["TarName"].Value = sname;
            dgw.Rows[cur].Cells["TarTitle"].Value = stitle;
            dgw.Rows[cur].Cells["Che"].Value = sflag;

            dgw.Rows[cur].Selected = true;
            dgw.CurrentCell = dgw.Rows[cur].Cells[0];

            string sqlupdate = "";
            for (int n = 0; n < dgw.Rows.Count; n++)
            {
                sqlupdate = "update Target set [Order]=" + (n + 1) + "  where ModID=" + Common.PubFun.ModID + " AND TarName='" + SqlText(dgw.Rows[n].Cells["TarName"].Value.ToString()) + "'";
                Common.PubFun.ExecuteSql(sqlupdate, Common.PubFun.CurDBType);
            }

        }

        private void DataSaveSet_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Double-click moves the current row to the right grid. Every cell is copied through
        /// ToString, so Che arrives as "True" or "False" text. The database is not touched until
        /// btOK.
        /// </summary>
        private void dgwDataSource_DoubleClick(object sender, EventArgs e)
        {
            if (dgwDataSource.CurrentRow == null) return;
            ArrayList al = new System.Collections.ArrayList();

            for (int n = 0; n < dgwDataSource.Columns.Count; n++)
            {
                al.Add(dgwDataSource.CurrentRow.Cells[n].Value.ToString());
            }
            dgwOrder.Rows.Add(al.ToArray());
            dgwDataSource.Rows.Remove(dgwDataSource.CurrentRow);
        }
        /// <summary>
        /// The reverse of the left-grid double-click, with the same string copying.
        /// </summary>
        private void dgwOrder_DoubleClick(object sender, EventArgs e)
        {
            if (dgwOrder.CurrentRow == null) return;
            ArrayList al = new System.Collections.ArrayList();

            for (int n = 0; n < dgwOrder.Columns.Count; n++)
            {
                al.Add(dgwOrder.CurrentRow.Cells[n].Value.ToString());
            }
            dgwDataSource.Rows.Add(al.ToArray());
            dgwOrder.Rows.Remove(dgwOrder.CurrentRow);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Buttons stay disabled while the UPDATEs run so the grids cannot change mid-write.
            btOK.Enabled = false;
            btShuaXin.Enabled = false;
            btRight.Enabled = false;
            btLeft.Enabled = false;

            btUp.Enabled = false;
            btDown.Enabled = false;

            pbWait2.Visible = true;
            lbWait2.Visible = true;


            string sqlupdate = "";
            DataGridView dgw = dgwDataSource;

            // The progress bar Maximum is reset for each grid, so Value = n + 1 never exceeds it.
            pbWait2.Maximum = dgw.Rows.Count;
            for (int n = 0; n < dgw.Rows.Count; n++)
            {
                sqlupdate = "update Target set [Order]=" + (n + 1) + "  where ModID=" + Common.PubFun.ModID + " AND TarName='" + SqlText(dgw.Rows[n].Cells["TarName"].Value.ToString()) + "'";
                Common.PubFun.ExecuteSql(sqlupdate, Common.PubFun.CurDBType);
                pbWait2.Value = n + 1;
            }

            dgw = dgwOrder;

            pbWait2.Maximum = dgw.Rows.Count;
            for (int n = 0; n < dgw.Rows.Count; n++)
            {
                // Right-grid rows continue after the left grid. With 3 left rows and 2 right rows,
                // the right rows get 4 and 5.
                sqlupdate = "update Target set [Order]=" + (n + 1 + this.dgwDataSource.Rows.Count) + "  where ModID=" + Common.PubFun.ModID + " AND TarName='" + SqlText(dgw.Rows[n].Cells["TarName"].Value.ToString()) + "'";
                Common.PubFun.ExecuteSql(sqlupdate, Common.PubFun.CurDBType);
                pbWait2.Value = n + 1;
            }

            // Reloading clears the right grid and lists every record in the left grid in its new
            // stored order.
            btShuaXin_Click(null, null);

            pbWait2.Visible = false;
            lbWait2.Visible = false;

            btOK.Enabled = true;
            btShuaXin.Enabled = true;
            btRight.Enabled = true;
            btLeft.Enabled = true;

            btUp.Enabled = true;
            btDown.Enabled = true;
        }

        /// <summary>
        /// Copies the selected left rows to the right grid, walking SelectedRows from last to
        /// first, then removes them from the left grid. The database is unchanged until btOK.
        /// </summary>
        private void btRight_Click(object sender, EventArgs e)
        {
            DataGridView dgw = dgwDataSource;
            if (dgw.SelectedRows.Count == 0)
            {
                MessageBox.Show("请在【左侧表格】选择指定行后(可按着Ctrl键后鼠标控制多选)单击此按钮!");
            }
            else
            {
                for (int n = 0; n < dgw.SelectedRows.Count; n++)
                {
                    ArrayList al = new System.Collections.ArrayList();

                    for (int j = 0; j < dgw.Columns.Count; j++)
                    {
                        al.Add(dgw.SelectedRows[dgw.SelectedRows.Count - 1 - n].Cells[j].Value.ToString());
                    }
                    dgwOrder.Rows.Add(al.ToArray());
                }
                RemoveSelectedRows(dgw);

            }
        }

        /// <summary>
        /// Removes rows by descending index so that no removal shifts a row still waiting to be
        /// removed. With rows 1 and 3 selected, deleting 1 first would turn old row 3 into row 2.
        /// </summary>
        private void RemoveSelectedRows(DataGridView dgw)
        {
            //记录结果
            List<int> ids = new List<int>();
            foreach (DataGridViewRow row in dgw.SelectedRows)
            {
                ids.Add(row.Index);
            }
            ids.Sort();
            ids.Reverse();
            //反方向删除
            foreach (int id in ids)
            {
                dgw.Rows.RemoveAt(id);
            }
        }
        /// <summary>
        /// 控件自适应屏幕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataSaveSet_SizeChanged(object sender, EventArgs e)
        {
            asc.controlAutoSize(this);
        }

        private void btShuaXin_Click(object sender, EventArgs e)
        {
            btShuaXin.Enabled = false;
            DataTable rrs = new DataTable();
            // Reloads the module's records sorted by [Order] and clears both grids. Any moves to
            // the right grid that btOK has not saved are lost.
            string sqlc = "select TarName,TarTitle,SaveFlag  from Target where ModID=" + Common.PubFun.ModID + " order by [Order]";
            rrs = Common.PubFun.GetData(sqlc, Common.PubFun.CurDBType);
            this.dgwDataSource.Rows.Clear();
            this.dgwOrder.Rows.Clear();

            this.pbWait2.Visible = false;
            this.lbWait2.Visible = false;
            pbWait2.Maximum = rrs.Rows.Count;
            btOK.Enabled = true;
            for (int i = 0; i < rrs.Rows.Count; i++)
            {
                ArrayList al = new ArrayList();
                // No is the 1-based load position, not the stored [Order] value.
                al.Add(i + 1);
                al.Add(rrs.Rows[i]["TarName"].ToString());
                al.Add(rrs.Rows[i]["TarTitle"].ToString());
                string che = rrs.Rows[i]["SaveFlag"].ToString();
                bool cheflag = false;
                // Only a SaveFlag reading "1" checks the box; any other value, including null,
                // leaves it unchecked.
                if (che == "1") cheflag = true;
                al.Add(cheflag);

                this.dgwDataSource.Rows.Add(al.ToArray());
                pbWait2.Value = i + 1;
            }

            this.pbWait2.Visible = false;
            this.lbWait2.Visible = false;

            btShuaXin.Enabled = true;
        }

        /// <summary>
        /// The mirror of btRight_Click: it moves the selected right-grid rows back to the left
        /// grid.
        /// </summary>
        private void btLeft_Click(object sender, EventArgs e)
        {
            DataGridView dgw = dgwOrder;
            if (dgw.SelectedRows.Count == 0)
            {
                MessageBox.Show("请在【右侧表格】选择指定行后(可按着Ctrl键后鼠标控制多选)单击此按钮!");
            }
            else
            {
                for (int n = 0; n < dgw.SelectedRows.Count; n++)
                {
                    ArrayList al = new System.Collections.ArrayList();

                    for (int j = 0; j < dgw.Columns.Count; j++)
                    {
                        al.Add(dgw.SelectedRows[dgw.SelectedRows.Count - 1 - n].Cells[j].Value.ToString());
                    }
                    dgwDataSource.Rows.Add(al.ToArray());
                }
                RemoveSelectedRows(dgw);
            }
        }
    }
}
