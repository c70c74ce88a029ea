/*
 * Runs MessageDatabaseHandler against a live database. Each test opens a connection to a
 * MESSAGE_TESTS database, creating it if needed, and makes it the active connection. It writes a
 * DB_EF_ADDRESS parameter pointing at that database, creates and fills the tables it needs, and
 * sets the user and password on cStartData. Only then does it call RefreshConnection, so the
 * handler builds its own connection from those settings. Keys carry a random number because tables
 * and rows from earlier runs are kept.
 */
using System;
using JTDBConn;
using MessageDataManagement;
using MessageDataManagement.Models;
using NordeNia;
using Xunit;

namespace MessageDataManagement.Tests
{
    /// <summary>
    /// The handler against the MariaDB stand-in that db/start-standin.sh starts, with the
    /// connection taken from the parameters as the program does.
    /// </summary>
    public class MessageDatabaseTests
    {
        /// <summary>
        /// Runs a statement through the insert path. Each value is bound as parameter p0, p1 and so
        /// on, typed varchar2 with length 255, and the statement refers to them as :p0, :p1. The
        /// same path also runs DDL here. The test fails unless the call returns OK.
        /// </summary>
        private static void Exec(cDBConn conn, string sql, params object[] values)
        {
            int rows = 0;
            conn.NewInsertCommand(sql);
            for (int i = 0; i < values.Length; i++)
                conn.NewParameterValue("Insert", "p" + i, "varchar2", 255, values[i]);
            Assert.Equal("OK", conn.ExecuteInsertSQL(ref rows));
        }

        /// <summary>A database of its own: the program's database DRAVORIA may hold an install.</summary>
        private static cDBConn Open()
        {
            // The create statement runs on a connection to DRAVORIA because MESSAGE_TESTS may not
            // exist yet. The returned connection then targets the new database.
            Exec(new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle"), "create database if not exists message_tests");
            return new cDBConn("dravoria", "MESSAGE_TESTS", "dravoria", "Oracle.NET", "Oracle");
        }

        [Fact]
        public void ProjectNameOfABudgetMessageIsFoundThroughItsCategory()
        {
            cDBConn conn = Open();
            cActiveConn.ActiveConn = conn;
            // Tables are created only if missing and old rows stay, so fixed codes would collide
            // with the CODE primary key on a second run.
            string n = new Random().Next(1, 1000000).ToString();
            Exec(conn, "create table if not exists jtparameters (parametername varchar2(100), parametervalue varchar2(2000))");
            // Deleting before inserting leaves exactly one DB_EF_ADDRESS row, whatever earlier
            // runs left behind.
            Exec(conn, "delete from jtparameters where parametername = 'DB_EF_ADDRESS'");
            Exec(conn, "insert into jtparameters (parametername, parametervalue) values ('DB_EF_ADDRESS', 'MESSAGE_TESTS')");
            Exec(conn, "create table if not exists MESSAGECATEGORY (CODE varchar2(10) primary key, DESCRIPTION varchar2(100), PROJECTCODE varchar2(30), ACTIVATED number(1), CREATED_BY varchar2(30), CREATED_DATE date, MODIFIED_BY varchar2(30), MODIFIED_DATE date)");
            Exec(conn, "create table if not exists T112DOK_PROSJEKT (PROSJ_REF varchar2(30) primary key, PROSJ_NAVN varchar2(255), STATUS varchar2(1))");
            Exec(conn, "insert into MESSAGECATEGORY (CODE, DESCRIPTION, PROJECTCODE, ACTIVATED) values (:p0, 'Pumper', :p1, 1)", "C" + n, "P" + n);
            Exec(conn, "insert into MESSAGECATEGORY (CODE, DESCRIPTION, ACTIVATED) values (:p0, 'Annet', 1)", "D" + n);
            Exec(conn, "insert into T112DOK_PROSJEKT (PROSJ_REF, PROSJ_NAVN, STATUS) values (:p0, 'Ny pumpestasjon', 'A')", "P" + n);
            cStartData.JTUser = "dravoria";
            cStartData.JTPwd = "dravoria";

            // Must come after the parameter row and the credentials are in place, since the
            // handler builds its connection from them at this point.
            MessageDatabaseHandler.Instance.RefreshConnection();
            Assert.True(MessageDatabaseHandler.Instance.ValidAccess);
            // Category C has a project code that matches a project row, so its name is found
            // through MESSAGECATEGORY and T112DOK_PROSJEKT. Category D has no project code and X
            // has no category row at all, so both give null.
            Assert.Equal("Ny pumpestasjon", new BudgetMessageWithResources { MessageCategoryCode = "C" + n }.ProjectName);
            Assert.Null(new BudgetMessageWithResources { MessageCategoryCode = "D" + n }.ProjectName);
            Assert.Null(new BudgetMessageWithResources { MessageCategoryCode = "X" + n }.ProjectName);
            conn.Dispose();
        }

        [Fact]
        public void RemovedAttachmentLinkIsDeletedAndTheOthersStay()
        {
            cDBConn conn = Open();
            cActiveConn.ActiveConn = conn;
            int n = new Random().Next(1, 1000000);
            Exec(conn, "create table if not exists jtparameters (parametername varchar2(100), parametervalue varchar2(2000))");
            Exec(conn, "delete from jtparameters where parametername = 'DB_EF_ADDRESS'");
            Exec(conn, "insert into jtparameters (parametername, parametervalue) values ('DB_EF_ADDRESS', 'MESSAGE_TESTS')");
            Exec(conn, "create table if not exists MESSAGE_ATTACHMENT (MESSAGE_ID number(10), ATTACHMENT_ID number(10), CREATED_BY varchar2(30), CREATED_DATE date, primary key (ATTACHMENT_ID, MESSAGE_ID))");
            Exec(conn, "insert into MESSAGE_ATTACHMENT (MESSAGE_ID, ATTACHMENT_ID) values (:p0, :p1)", n, 1);
            Exec(conn, "insert into MESSAGE_ATTACHMENT (MESSAGE_ID, ATTACHMENT_ID) values (:p0, :p1)", n, 2);
            cStartData.JTUser = "dravoria";
            cStartData.JTPwd = "dravoria";
            MessageDatabaseHandler.Instance.RefreshConnection();

            // Message n starts with links to attachments 1 and 2, and the link to attachment 1 is
            // removed.
            MessageDatabaseHandler.Instance.DeleteAttachment(n, 1);

            int left = -1;
            // The remaining attachment ids add up to 1 + 2 = 3 if nothing went and 2 if only the
            // link to attachment 1 went.
            Assert.Equal("OK", conn.GetInteger("select sum(ATTACHMENT_ID) from MESSAGE_ATTACHMENT where MESSAGE_ID = " + n, ref left));
            Assert.Equal(2, left);
            conn.Dispose();
        }
    }
}
