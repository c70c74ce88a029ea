/*
 * Tests DravoRiaContext and the services around it. It checks how the context picks its database
 * from the thread principal's claims, that a sequence name with unsafe characters is refused, and
 * that the user id is taken only from a principal with the expected client id. It also checks a
 * few rules of the models: which messages can be deleted, how an equipment code is built, and how
 * document types are looked up. Each test sets Thread.CurrentPrincipal itself before anything
 * reads it.
 */
using System;
using System.Security.Claims;
using System.Threading;
using DatabaseManager.Exceptions;
using DatabaseManager.Models;
using DatabaseManager.Services;
using DatabaseManager.Utility;
using Xunit;

namespace DatabaseManager.Tests
{
    // App.config names the connection "DravoRia": "User Id=dravoria;Data Source=DM_TESTS;Password=dravoria"
    // (a database of its own: the program's database DRAVORIA may hold an install).
    public class ContextTests
    {
        /// <summary>
        /// The identity gets the authentication type "test", so it counts as authenticated; with no
        /// claims given, it carries none.
        /// </summary>
        private static void SetPrincipal(params Claim[] claims)
        {
            Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(claims, "test"));
        }

        [Fact]
        public void ContextFactoryTakesTheDataSourceFromTheDbClaim()
        {
            // Without a db claim the factory keeps the data source of the configured connection,
            // DM_TESTS.
            SetPrincipal();
            using (DravoRiaContext ctx = new ContextFactory().Create())
            {
                Assert.Equal("DM_TESTS", ctx.DatabaseName);
            }
            // A db claim replaces the data source, so "NEW" becomes the database name.
            SetPrincipal(new Claim("db", "NEW"));
            using (DravoRiaContext ctx = new ContextFactory().Create())
            {
                Assert.Equal("NEW", ctx.DatabaseName);
            }
        }

        [Fact]
        public void NextSequenceRefusesAnUnsafeName()
        {
            using (DravoRiaContext ctx = new DravoRiaContext())
            {
                // The semicolon and space in the name are enough to raise ArgumentException,
                // before any query runs.
                Assert.Throws<ArgumentException>(() => ctx.GetNextSequence("SEQ; DROP"));
            }
        }

        [Fact]
        public void UserIdComesOnlyFromTheDesktopClient()
        {
            BaseService service = new BaseService(null);
            SetPrincipal(new Claim("client_id", "other"), new Claim("name", "ola"));
            // A name claim alone is not enough: with the wrong client_id the service throws
            // instead of returning "ola".
            Assert.Throws<GardetoDatabaseManagerException>(() => service.GetUserIDFromThreadPrincipal());
            SetPrincipal(new Claim("client_id", "ISYJTCLI2"), new Claim("name", "ola"));
            Assert.Equal("ola", service.GetUserIDFromThreadPrincipal());
        }

        [Fact]
        public void ModelRules()
        {
            // A draft message can be deleted, but a registered one cannot.
            Assert.True(new MessageBase { StatusCode = Constants.MessageStatuses.Draft }.IsDeletable());
            Assert.False(new MessageBase { StatusCode = Constants.MessageStatuses.Registered }.IsDeletable());
            // K1 and K3 are joined with a dot and the name is appended after " - ", with K2 left
            // out, so "A", "B" and "Pump" give "A.B - Pump".
            Assert.Equal("A.B - Pump", new Equipment { K1 = "A", K3 = "B", Name = "Pump" }.GetEquipmentCode());
            Assert.Equal("Microsoft Word Document", DocumentType.GetFileTypeForFilename("a.docx"));
            // An extension with no known type comes back in lower case without its dot, so ".ABC"
            // gives "abc".
            Assert.Equal("abc", DocumentType.GetFileTypeForExtension(".ABC"));
            Assert.True(DocumentType.IsAllowedImageType("photo.jpeg"));
            Assert.False(DocumentType.IsAllowedImageType("report.pdf"));
        }
    }
}
