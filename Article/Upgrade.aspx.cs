/*
 * Runs a one-time schema upgrade on the article database when the user submits the page. Page_Load
 * builds the settings object that Submit_OnClick later turns into a connection string, so each
 * request must load before the click handler runs. The handler adds ordering, HTML-flag and
 * hit-counter columns, marks existing articles, creates the const and remark tables with an index,
 * then swaps the readme panel for the completion panel.
 */
namespace Article {
    using System;
    using System.Data.OleDb;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    public class Upgrade : BasePage {
        public Panel Over;
        public Panel Readme;

        public void Page_Load(Object sender, EventArgs e) {
            // Rebuilt from the page's physical directory on every request.
            myConst = new Talradex.Consts.MyConst(MapPath(""));
            // Stays hidden until Submit_OnClick finishes every statement.
            Over.Visible = false;
        }

        public void Submit_OnClick(Object sender, EventArgs e) {
            connString = GetConnString(ref myConst);
            String sqlString;

            OleDbConnection myConn = new OleDbConnection(connString);
            sqlString = "alter table Aclass add orderID int NULL default 0";
            OleDbCommand myCmd = new OleDbCommand(sqlString, myConn);

            // Statements run in order on one reused command; if one throws, the rest and the panel
            // swap are not reached.
            myConn.Open();
            myCmd.ExecuteNonQuery();
            myCmd.CommandText = "alter table ANclass add NorderID int NULL default 0";
            myCmd.ExecuteNonQuery();
            myCmd.CommandText = "alter table article add isHtml bit default 0";
            myCmd.ExecuteNonQuery();
            myCmd.CommandText = "alter table article add dayhits int default 0";
            myCmd.ExecuteNonQuery();
            myCmd.CommandText = "alter table article add weekhits int default 0";
            myCmd.ExecuteNonQuery();
            // Must follow the three article column additions, since it sets isHtml to 1 and both
            // counters to 0 on every existing row.
            myCmd.CommandText = "update article set isHtml=1, dayhits=0,weekhits=0";
            myCmd.ExecuteNonQuery();
            myCmd.CommandText = "create table const (hitday datetime default now(),hitweek datetime default now())";
            myCmd.ExecuteNonQuery();
            myCmd.CommandText = "create table remark (remarkID int IDENTITY (1, 1) NOT FOR REPLICATION  NOT NULL PRIMARY KEY,articleID int Null,username nvarchar Null, body nvarchar Null, face int Null, dateAndtime dateTime Null default now() )";
            myCmd.ExecuteNonQuery();
            // Relies on the remark table created just before.
            myCmd.CommandText = "create index articleid on remark (remarkID,articleID)";
            myCmd.ExecuteNonQuery();
            myConn.Close();

            Over.Visible = true;
            Readme.Visible = false;
        }
    }
}
