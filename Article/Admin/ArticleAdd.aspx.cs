/*
 * Lets an admin add an article. On first load it fills the category list from Aclass and the
 * subcategory list for the first category, and a category change rebinds the subcategories. On
 * submit it builds an Article insert from the form values and checks that any chosen topic belongs
 * to the chosen category. It then raises article counters in const, Aclass, ANclass and Atopic on
 * the same open connection. Users whose Class is 0 get an invisible page, and that stops the
 * submit handler from acting.
 */
namespace Article.Admin
{
    using Talradex.Consts;
    using Talradex.Encode;
    using Talradex.Users;
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class ArticleAdd : BasePage
    {
        public HtmlForm myForm;
        public DropDownList ClassID;
        public DropDownList NClassID;
        public HtmlInputText Title;
        public HtmlInputText TitleImg;
        public HtmlTextArea Body;
        public HtmlInputText Key;
        public HtmlInputText Author;
        public HtmlInputText Source;
        public HtmlInputCheckBox Htmlable;
        public CheckBox Headline;
        /// <summary>
        /// Shows the outcome message after a submit.
        /// </summary>
        public Label myLabel;

        public void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, because NClassDataBind and Submit_OnClick
            // both read ConnString from it.
            this.myConst = new MyConst(MapPath(""));
            if (!Page.IsPostBack)
            {
                string cmdText = "select * from Aclass order by orderid";
                OleDbConnection selectConnection = new OleDbConnection(this.myConst.ConnString);
                OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(cmdText, selectConnection);
                DataSet dataSet = new DataSet();
                myDataAdapter.Fill(dataSet, "Aclass");
                this.ClassID.DataSource = dataSet;
                this.ClassID.DataTextField = "class";
                this.ClassID.DataValueField = "classid";
                this.ClassID.DataBind();
                // With an empty Aclass table the subcategory list stays unbound, so Rows[0] is
                // never read.
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    this.NClassDataBind((int) dataSet.Tables[0].Rows[0]["classid"]);
                }
            }
            // The user check runs on every request, after any binding. Page.Visible set here is
            // what Submit_OnClick later tests.
            Users users = NewUser();
            if (users.Class == 0)
            {
                this.Page.Visible = false;
            }
        }

        /// <summary>
        /// Handles a category change by rebinding subcategories to the newly selected classid
        /// value.
        /// </summary>
        public void ClassID_Chang(object sender, EventArgs e)
        {
            this.NClassDataBind(Convert.ToInt32(this.ClassID.SelectedItem.Value));
        }

        public void NClassDataBind(int classid)
        {
            // classid is an int, so it becomes a bare number; for 3 this gives "where classid=3
            // order by norderid".
            string cmdText = "select * from ANclass where classid=" + classid + " order by norderid";
            OleDbConnection selectConnection = new OleDbConnection(this.myConst.ConnString);
            OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(cmdText, selectConnection);
            DataSet dataSet = new DataSet();
            myDataAdapter.Fill(dataSet, "ANclass");
            // The placeholder row with NclassID 0 is added after the ordered rows, so it is always
            // the last item. A value of 0 means no subcategory, and the submit handler skips the
            // subcategory counter for it.
            DataRow row = dataSet.Tables[0].NewRow();
            row["Nclass"] = "→ 无二级分类";
            row["NclassID"] = 0;
            dataSet.Tables[0].Rows.Add(row);
            this.NClassID.DataSource = dataSet;
            this.NClassID.DataTextField = "Nclass";
            this.NClassID.DataValueField = "NclassID";
            this.NClassID.DataBind();
        }

        public void Submit_OnClick(object sender, EventArgs E)
        {
            // Page.Visible is false for users with Class 0, so nothing is written for them.
            if (Page.IsPostBack && Page.IsValid && Page.Visible)
            {
                this.myLabel.Visible = true;
                this.myLabel.Style["text-align"] = "center";
                string headline;
                string isHtml;
                // The flags are kept as the text "1" or "0" because they are spliced straight into
                // the SQL as numeric values.
                if (this.Htmlable.Checked)
                {
                    isHtml = "1";
                }
                else
                {
                    isHtml = "0";
                }
                if (this.Headline.Checked)
                {
                    headline = "1";
                }
                else
                {
                    headline = "0";
                }
                string imgNews;
                if (this.TitleImg.Value == "")
                {
                    imgNews = "0";
                }
                else
                {
                    imgNews = "1";
                    // Selecting the last item picks the placeholder row, so an article with a
                    // title image always gets nclassid 0.
                    this.NClassID.SelectedIndex = this.NClassID.Items.Count - 1;
                }
                // Each text field is passed through StrEncode and wrapped in single quotes so it
                // can be spliced in as a SQL string literal.
                string title = "'" + Encode.StrEncode(this.Title.Value) + "'";
                string content = "'" + Encode.StrEncode(this.Body.Value) + "'";
                string selectedItem = this.ClassID.SelectedItem.Value;
                string nClassId = this.NClassID.SelectedItem.Value;
                string nKey = "'" + Encode.StrEncode(this.Key.Value) + "'";
                string writer = "'" + Encode.StrEncode(this.Author.Value) + "'";
                string writeFrom = "'" + Encode.StrEncode(this.Source.Value) + "'";
                string titleImg = "'" + Encode.StrEncode(this.TitleImg.Value) + "'";
                // TopicID comes straight from the posted form, not from a server control.
                string topicId = Request.Form["TopicID"];
                int checkedId;
                // checkedId is only a throwaway target. If any of the three values is not an
                // integer, for example a missing TopicID (null), the form is hidden and a generic
                // error shown.
                if (!int.TryParse(selectedItem, out checkedId) || !int.TryParse(nClassId, out checkedId) || !int.TryParse(topicId, out checkedId))
                {
                    this.myForm.Visible = false;
                    this.myLabel.Text = "发生错误";
                    return;
                }
                OleDbConnection connection = new OleDbConnection(this.myConst.ConnString);
                OleDbCommand command = new OleDbCommand();
                command.Connection = connection;
                // The two column lists differ only by titleImg, which is added when an image path
                // was entered. Values must stay in the same order as the columns.
                string sql = "insert into Article(" + ((this.TitleImg.Value != "") ? "imgNews,title,content,classid,nclassid,topicid,Nkey,writer,isHtml,headline,writefrom,titleImg" : "imgNews,title,content,classid,nclassid,topicid,Nkey,writer,isHtml,headline,writefrom") + ") values(" + ((this.TitleImg.Value != "") ? (imgNews + "," + title + "," + content + "," + selectedItem + "," + nClassId + "," + topicId + "," + nKey + "," + writer + "," + isHtml + "," + headline + "," + writeFrom + "," + titleImg) : (imgNews + "," + title + "," + content + "," + selectedItem + "," + nClassId + "," + topicId + "," + nKey + "," + writer + "," + isHtml + "," + headline + "," + writeFrom)) + ")";
                try
                {
                    connection.Open();
                    // A topicId of "0" means no topic. Otherwise the topic must exist under the
                    // selected category, or the method returns before inserting and leaves the
                    // form visible.
                    if (topicId != "0")
                    {
                        command.CommandText = "select top 1 * from Atopic where topicid=" + topicId + " and classid=" + selectedItem;
                        OleDbDataReader reader = command.ExecuteReader();
                        if (!reader.Read())
                        {
                            this.myLabel.Text = "您选择的专题不属于您选择的分类!";
                            reader.Close();
                            connection.Close();
                            return;
                        }
                        reader.Close();
                    }
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                    // Each counter update runs as its own statement after the insert. A failure
                    // partway leaves the earlier statements applied.
                    command.CommandText = "update const set articleNum=articleNum+1";
                    command.ExecuteNonQuery();
                    // Image articles increase imgNewsNum in const and Aclass instead of Aclass
                    // articleNum. The const articleNum rises either way.
                    if (this.TitleImg.Value != "")
                    {
                        command.CommandText = "update const set imgNewsNum=imgNewsNum+1";
                        command.ExecuteNonQuery();
                        command.CommandText = "update Aclass set imgNewsNum=imgNewsNum+1 where classid=" + selectedItem;
                        command.ExecuteNonQuery();
                    }
                    else
                    {
                        command.CommandText = "update Aclass set articleNum=articleNum+1 where classID=" + selectedItem;
                        command.ExecuteNonQuery();
                    }
                    // Only a real subcategory gets its narticlenum raised, never the 0
                    // placeholder.
                    if (nClassId != "0")
                    {
                        command.CommandText = "update Anclass set narticlenum=narticlenum+1 where nclassid=" + nClassId;
                        command.ExecuteNonQuery();
                    }
                    if (topicId != "0")
                    {
                        command.CommandText = "update Atopic set newsnum=newsnum+1 where topicid=" + topicId;
                        command.ExecuteNonQuery();
                    }
                    connection.Close();
                    this.myLabel.Text = "添加新闻成功!";
                }
                catch
                {
                    // Any exception from opening the connection or from any statement lands here.
                    // It hides the form and shows the generic error message.
                    this.myForm.Visible = false;
                    this.myLabel.Text = "发生错误";
                }
            }
        }
    }
}
