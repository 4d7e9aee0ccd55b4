/*
 * Lets a user of the admin classes edit an existing article row, chosen by the "id" query string.
 * On the first request Page_Load checks the user's class, fills the class list and copies the
 * article's fields into the form controls. ClassID_Chang and NClassDataBind rebuild the subclass
 * list for a chosen class. Submit_OnClick reads the article's stored class, subclass, image flag
 * and topic, moves counters in Aclass, ANclass, Atopic and const to match the new values, and
 * writes the article update last, all on one open connection and command.
 */
using System;
using System.Data.OleDb;
using Talradex.Users;
using Talradex.Consts;
using Talradex.Encode;

namespace Article.Admin
{
    public class ArticleEdit : BasePage
    {
        public System.Web.UI.WebControls.Label myLabel;
        public System.Web.UI.HtmlControls.HtmlForm myForm;
        public System.Web.UI.WebControls.DropDownList ClassID, NClassID;
        public System.Web.UI.HtmlControls.HtmlInputText Title;
        public System.Web.UI.HtmlControls.HtmlTextArea Body;
        public System.Web.UI.HtmlControls.HtmlInputText Key, Author, Source, TitleImg;
        public System.Web.UI.HtmlControls.HtmlInputCheckBox Htmlable;
        public System.Web.UI.WebControls.CheckBox Headline;
        /// <summary>
        /// Set from the article row on load and from the posted "topicid" form value on submit; 0
        /// stands for no topic.
        /// </summary>
        public int TopicID;
        /// <summary>
        /// Filled only when a matching Atopic row is found, so it stays null otherwise.
        /// </summary>
        public string Topic;

        public void Page_Load(Object sender, EventArgs e)
        {
            myConst = new MyConst(MapPath(""));

            Talradex.Users.Users users = NewUser();

            // Page_Load also runs on postbacks, so for other users the page is hidden again before
            // Submit_OnClick runs, and its Page.Visible check then stops the update.
            if (users.Class != Talradex_Admin_Class.SuperAdmin && users.Class != Talradex_Admin_Class.Admin)
                Page.Visible = false;
            else if (!Page.IsPostBack)
            {
                OleDbConnection DBConn = new OleDbConnection(myConst.ConnString);
                OleDbDataAdapter DBAdapter = new OleDbDataAdapter("select * from Aclass order by orderid", DBConn);
                OleDbCommand DBCommand = new OleDbCommand();
                DBCommand.Connection = DBConn;

                OleDbDataReader reader;
                System.Data.DataSet DataSource = new System.Data.DataSet();

                // Fill opens the closed connection itself and closes it again, so DBConn is still
                // closed before the explicit Open below.
                DBAdapter.Fill(DataSource, "Aclass");
                ClassID.DataSource = DataSource;
                ClassID.DataTextField = "class";
                ClassID.DataValueField = "classid";
                ClassID.DataBind();

                string articleID = Request.QueryString["id"];

                // Without an "id" in the query string the form is hidden and only the label
                // message is shown.
                if (articleID == null)
                {
                    myLabel.Text = "请不要直接访问本页！";
                    myForm.Visible = false;
                }
                else
                {
                    // The reader columns are used by position later: 0 title, 1 content, 2
                    // classid, 3 nclassid, 4 topicid, 5 nkey, 6 writefrom, 7 writer, 8 ishtml, 9
                    // headline, 10 titleimg. Reordering this list changes what every Get call
                    // reads.
                    DBCommand.CommandText = "select title,content,classid,nclassid,topicid,nkey,writefrom,writer,ishtml,headline,titleimg from article where articleid=?";
                    // OleDb binds "?" placeholders by position, so only the order of added
                    // parameters matters, not the name.
                    DBCommand.Parameters.AddWithValue("@articleid", articleID);
                    DBConn.Open();
                    reader = DBCommand.ExecuteReader();
                    // Clearing the parameters lets the later topic query, which has no
                    // placeholder, run on the same command.
                    DBCommand.Parameters.Clear();

                    if (!reader.Read())
                    {
                        reader.Close();
                        DBConn.Close();
                        myLabel.Text = "你要修改的新闻不存在！";
                        myForm.Visible = false;
                    }
                    else
                    {
                        // The loop does not stop at a match; if no item matches the stored
                        // classid, the selection stays on the bound default.
                        for (int i = 0; i < ClassID.Items.Count; i++)
                            if (Convert.ToInt32(ClassID.Items[i].Value) == reader.GetInt32(2))
                                ClassID.SelectedIndex = i;

                        // The subclass list must be bound for the article's class before the next
                        // loop, which searches its items.
                        NClassDataBind(reader.GetInt32(2));

                        for (int i = 0; i < NClassID.Items.Count; i++)
                            if (Convert.ToInt32(NClassID.Items[i].Value) == reader.GetInt32(3))
                                NClassID.SelectedIndex = i;

                        Title.Value = reader.GetString(0);
                        Body.Value = reader.GetString(1);

                        // Title, content, ishtml and headline are read with no IsDBNull check, so
                        // a null in these columns makes the read throw.
                        Htmlable.Checked = reader.GetBoolean(8);
                        Headline.Checked = reader.GetBoolean(9);

                        // A null optional column leaves the matching input as it was.
                        if (!reader.IsDBNull(5))
                            Key.Value = reader.GetString(5);
                        if (!reader.IsDBNull(7))
                            Author.Value = reader.GetString(7);
                        if (!reader.IsDBNull(6))
                            Source.Value = reader.GetString(6);
                        if (!reader.IsDBNull(10))
                            TitleImg.Value = reader.GetString(10);
                        if (!reader.IsDBNull(4))
                            TopicID = reader.GetInt32(4);
                        else
                            TopicID = 0;

                        // The first reader is closed before the topic query because an OleDb
                        // connection serves one open reader at a time.
                        if (TopicID > 0)
                        {
                            reader.Close();

                            DBCommand.CommandText = "select topic from Atopic where topicid=" + TopicID;
                            reader = DBCommand.ExecuteReader();

                            if (reader.Read())
                                Topic = reader.GetString(0);
                        }

                        reader.Close();
                        DBConn.Close();

                    }
                }
            }
        }

        /// <summary>
        /// Rebinds the subclass list whenever another class is chosen.
        /// </summary>
        public void ClassID_Chang(Object sender, EventArgs e)
        {
            NClassDataBind(Convert.ToInt32(ClassID.SelectedItem.Value));
        }

        /// <summary>
        /// Loads the subclasses of one class and appends a row with NclassID 0 after the filled
        /// rows, so it is always the last item. For a class with 3 subclasses the list has 4 items
        /// and index 3 holds 0; Submit_OnClick picks that index for image articles.
        /// </summary>
        private void NClassDataBind(int classid)
        {
            System.Data.DataRow  dRow;

            OleDbConnection DBConn = new OleDbConnection(myConst.ConnString);
            OleDbDataAdapter DBAdapter = new OleDbDataAdapter("select * from ANclass where classid=" + classid + " order by norderid", DBConn);

            System.Data.DataSet DataSource = new System.Data.DataSet();
            DBAdapter.Fill(DataSource, "ANclass");

            //Insert the initial item
            dRow = DataSource.Tables[0].NewRow();
            dRow["Nclass"] = "→ 无二级分类";
            dRow["NclassID"] = 0;
            DataSource.Tables[0].Rows.Add(dRow);

            NClassID.DataSource = DataSource;
            NClassID.DataTextField = "Nclass";
            NClassID.DataValueField = "NclassID";
            NClassID.DataBind();
        }

        public void Submit_OnClick(Object sender, EventArgs E)
        {
            // Page.Visible is false here for users rejected in Page_Load.
            if (Page.IsPostBack && Page.IsValid && Page.Visible)
            {
                myLabel.Visible = true;
                myLabel.Style["text-align"] = "center";
                
                string SQLStatement;
                int oldClass, oldNClass, oldTopicID;
                bool imgnews;
                // Request.QueryString looks up keys case-insensitively, so "ID" finds the "id"
                // used on load. A missing or non-numeric value throws here, outside the try block.
                int articleID = int.Parse(Request.QueryString["ID"]);

                string isHtml;
                // The flags become the text "1" or "0", which is placed directly into the update
                // statement.
                if (Htmlable.Checked)
                    isHtml = "1";
                else
                    isHtml = "0";

                string isHeadline;
                if (Headline.Checked)
                    isHeadline = "1";
                else
                    isHeadline = "0";

                string img_news;
                // A non-empty title image makes the article image news and forces the subclass to
                // the last item, the NclassID 0 entry added by NClassDataBind.
                if (TitleImg.Value == "")
                    img_news = "0";
                else
                {
                    img_news = "1";
                    NClassID.SelectedIndex = NClassID.Items.Count - 1;
                }

                // Each text value goes through Encode.StrEncode and is wrapped in single quotes to
                // form a SQL literal.
                string titleString = "'" + Encode.StrEncode(Title.Value) + "'";
                string bodyString = "'" + Encode.StrEncode(Body.Value) + "'";

                int classID = int.Parse(ClassID.SelectedItem.Value);
                int nclassID = int.Parse(NClassID.SelectedItem.Value);

                string keyString = "'" + Encode.StrEncode(Key.Value) + "'";
                string authorString = "'" + Encode.StrEncode(Author.Value) + "'";
                string sourceString = "'" + Encode.StrEncode(Source.Value) + "'";
                string titleimgString = "'" + Encode.StrEncode(TitleImg.Value) + "'";
                // Read from the raw form field instead of a control; Convert.ToInt32 returns 0 for
                // a missing field and throws for non-numeric text.
                TopicID = Convert.ToInt32(Request.Form["topicid"]);

                OleDbConnection DBConn = new OleDbConnection(myConst.ConnString);
                OleDbCommand DBCommand = new OleDbCommand();
                DBCommand.Connection = DBConn;

                OleDbDataReader reader;

                //Write into database 
                if (TitleImg.Value == "")
                    SQLStatement = "update Article set imgnews=" + img_news + ",title=" + titleString + ",content=" + bodyString + ",classid=" + classID + ",nclassid=" + nclassID + ",topicid=" + TopicID + ",nkey=" + keyString + ",writer=" + authorString + ",writefrom=" + sourceString + ",ishtml=" + isHtml + ",headline=" + isHeadline + ",titleimg=null where articleid=" + articleID;
                else
                    SQLStatement = "update Article set imgnews=" + img_news + ",title=" + titleString + ",content=" + bodyString + ",classid=" + classID + ",nclassid=" + nclassID + ",topicid=" + TopicID + ",nkey=" + keyString + ",writer=" + authorString + ",writefrom=" + sourceString + ",ishtml=" + isHtml + ",headline=" + isHeadline + ",titleimg=" + titleimgString + " where articleid=" + articleID;

                // Any exception inside the block hides the form and shows the generic error
                // message.
                try
                {
                    DBConn.Open();
                    // The stored values are read first because every counter change depends on the
                    // difference between stored and new state.
                    DBCommand.CommandText = "select classid,nclassiD,imgnews,topicid from article where articleid=" + articleID;

                    reader = DBCommand.ExecuteReader();

                    if (reader.Read())
                    {
                        oldClass = reader.GetInt32(0);
                        oldNClass = reader.GetInt32(1);
                        imgnews = reader.GetBoolean(2);
                        oldTopicID = reader.IsDBNull(3) ? 0 : reader.GetInt32(3);

                        reader.Close();

                        //To reflesh the statisic information for article  and NwesClass
                        if (oldClass != classID)
                        {
                            // When the class changes, the old class loses one count in imgnewsNum
                            // or articleNum according to the stored flag, and the new class gains
                            // one in the column chosen by the new title image. Example: a plain
                            // article moved to class 4 with an image added gives old articleNum-1
                            // and class 4 imgnewsNum+1.
                            if (imgnews)
                            {
                                DBCommand.CommandText = "update Aclass set imgnewsNum=imgnewsNum-1 where classID=" + oldClass;
                                DBCommand.ExecuteNonQuery();
                            }
                            else
                            {
                                DBCommand.CommandText = "update Aclass set articleNum=articleNum-1 where classID=" + oldClass;
                                DBCommand.ExecuteNonQuery();
                            }

                            if (TitleImg.Value != "")
                            {
                                DBCommand.CommandText = "update Aclass set imgnewsNum=imgnewsNum+1 where classID=" + classID;
                                DBCommand.ExecuteNonQuery();
                            }
                            else
                            {
                                DBCommand.CommandText = "update Aclass set articleNum=articleNum+1 where classID=" + classID;
                                DBCommand.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            // Within the same class only a change of article type moves one count
                            // between the two columns; no type change means no update.
                            if (imgnews && TitleImg.Value == "")
                            {
                                DBCommand.CommandText = "update Aclass set imgnewsNum=imgnewsNum-1,articlenum=articlenum+1 where classID=" + oldClass;
                                DBCommand.ExecuteNonQuery();
                            }

                            if (!imgnews && TitleImg.Value != "")
                            {
                                DBCommand.CommandText = "update Aclass set articleNum=articleNum-1,imgnewsnum=imgnewsnum+1 where classID=" + oldClass;
                                DBCommand.ExecuteNonQuery();
                            }
                        }

                        //Writing this number
                        if (oldNClass != nclassID)
                        {
                            // NarticleNum counts only non-image articles: the old subclass loses
                            // one only if the stored article was plain, and the new one gains one
                            // only if it stays plain. Example: an image article made plain and
                            // moved from 0 to subclass 5 gives only NclassID 5 +1.
                            if (!imgnews)
                            {
                                DBCommand.CommandText = "update ANclass set NarticleNum=NarticleNum-1 where NclassID=" + oldNClass;
                                DBCommand.ExecuteNonQuery();
                            }

                            if (TitleImg.Value == "")
                            {
                                DBCommand.CommandText = "update ANclass set NarticleNum=NarticleNum+1 where NclassID=" + nclassID;
                                DBCommand.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            // Same subclass: image to plain adds one, plain to image removes one.
                            if (imgnews && TitleImg.Value == "")
                            {
                                DBCommand.CommandText = "update ANclass set NarticleNum=NarticleNum+1 where NclassID=" + oldNClass;
                                DBCommand.ExecuteNonQuery();
                            }

                            if (!imgnews && TitleImg.Value != "")
                            {
                                DBCommand.CommandText = "update ANclass set NarticleNum=NarticleNum-1 where NclassID=" + oldNClass;
                                DBCommand.ExecuteNonQuery();
                            }

                        }

                        //Writing topic
                        if (oldTopicID != TopicID)
                        {
                            // On a topic change the new topic gains one and the old topic loses
                            // one, then Topic is read again for the new id.
                            DBCommand.CommandText = "update Atopic set newsnum=newsnum+1 where topicid=" + TopicID;
                            DBCommand.ExecuteNonQuery();

                            DBCommand.CommandText = "update Atopic set newsnum=newsnum-1 where topicid=" + oldTopicID;
                            DBCommand.ExecuteNonQuery();

                            DBCommand.CommandText = "select topic from Atopic where topicid=" + TopicID;
                            reader = DBCommand.ExecuteReader();
                            if (reader.Read())
                                Topic = reader.GetString(0);
                            reader.Close();
                        }

                        // These updates have no where clause, so they change imgnewsNum in every
                        // row of const, and only when the article type changes.
                        if (imgnews && TitleImg.Value == "")
                        {
                            DBCommand.CommandText = "update const set imgnewsNum=imgnewsNum-1";
                            DBCommand.ExecuteNonQuery();
                        }

                        if (!imgnews && TitleImg.Value != "")
                        {
                            DBCommand.CommandText = "update const set imgnewsNum=imgnewsNum+1";
                            DBCommand.ExecuteNonQuery();
                        }

                        //Now writing database information
                        DBCommand.CommandText = SQLStatement;
                        DBCommand.ExecuteNonQuery();

                        myLabel.Text = "新闻修改成功!";
                    }
                    else
                    {
                        // No stored row: no counter or article update has run.
                        reader.Close();
                        myLabel.Text = "您要修改的新闻不存在!";
                    }


                    DBConn.Close();
                }
                catch
                {
                    myForm.Visible = false;
                    myLabel.Text = "发生错误";
                }
            }
        }   
    }
}
