/*
 * Builds a small NS3459 price request in code and checks it against the XML written by ToXml. The
 * checks cover element names and order, the namespace, fixed and optional attributes, and value
 * formats. The tests also read the XML back and check that writing it again gives the same string.
 * Further tests check that a missing mandatory element is refused when writing and when reading,
 * and that text made only of whitespace is refused. BuildRequest supplies the document that every
 * test starts from, and Select and ChildNames make the XPath checks shorter.
 */
using System;
using System.Linq;
using System.Xml;
using LiquidTechnologies.Runtime.Net40;
using Welralio.ByggOffice.NS3459.v2012Lib.ns3459;
using Xunit;

namespace WelralioByggOfficeNS3459v2012Lib.Tests
{
    public class PriceRequestTests
    {
        /// <summary>
        /// Fills in the least each choice needs: one project with one post, one building-part code
        /// and one text requirement. The later checks can then say exactly which elements appear.
        /// </summary>
        static NS3459 BuildRequest()
        {
            NS3459 doc = new NS3459();
            doc.Versjon = Enumerations.NseVersjonFromString("2012");
            NstPrisforesporsel fsp = new NstPrisforesporsel();
            NstGenerelt gen = new NstGenerelt();
            gen.Dato.SetDate(2024, 5, 17);
            NstAvsender avs = new NstAvsender();
            NstFirma firma = new NstFirma();
            firma.Navn = "Eksempel AS";
            firma.Land = "Norge";
            avs.Firma = firma;
            NstPerson person = new NstPerson();
            person.Navn = "Kari Testperson";
            avs.Person = person;
            gen.Avsender = avs;
            gen.ProgramNavn = "Park";
            gen.ProgramVersjon = "7.6.5";
            fsp.Generelt = gen;

            NstPrisforesporsel_Choice choice = new NstPrisforesporsel_Choice();
            NstProsjektNSPrisforesporsel prosjekt = new NstProsjektNSPrisforesporsel();
            prosjekt.ID = "3F2504E0-4F89-11D3-9A0C-0305E82C3301";
            prosjekt.Navn = "Park";
            prosjekt.Valuta = "NOK";
            NstPostnrplan plan = new NstPostnrplan();
            plan.Struktur = Enumerations.NseStruktur.Hierarkisk;
            NstPostnrdelTypeListe typer = new NstPostnrdelTypeListe();
            NstPostnrdelType type = new NstPostnrdelType();
            type.Navn = "Bygningsdel";
            type.Type = Enumerations.NsePostnrdeltype.Bygningsdel;
            type.MinLengde = 1;
            type.MaksLengde = 3;
            typer.PostnrdelType.Add(type);
            plan.PostnrdelTyper = typer;
            NstPostnrdelKodeListe koder = new NstPostnrdelKodeListe();
            NstPostnrdelKode pkode = new NstPostnrdelKode();
            pkode.Type = Enumerations.NsePostnrdeltype.Bygningsdel;
            pkode.Kode = "12";
            pkode.Navn = "Grunn";
            koder.PostnrdelKode.Add(pkode);
            plan.PostnrdelKoder = koder;
            prosjekt.Postnrplan = plan;

            NstInnholdNSPrisforesporsel poster = new NstInnholdNSPrisforesporsel();
            NstPostNSPrisforesporsel post = new NstPostNSPrisforesporsel();
            post.ID = "3F2504E0-4F89-11D3-9A0C-0305E82C3302";
            post.Postnr = "1";
            NstKodeNS kode = new NstKodeNS();
            NstKodeNS_Choice kodeChoice = new NstKodeNS_Choice();
            NstKodetekst kodetekst = new NstKodetekst();
            // No KravB and no other optional parts are set, so the written output shows only what
            // is filled in.
            kodetekst.Overskrift.Add("GRESSKLIPPING");
            NstKodetekst_Choice krav = new NstKodetekst_Choice();
            NstAndreKravJa ja = new NstAndreKravJa();
            NstKravA kravA = new NstKravA();
            NstTekst tekst = new NstTekst();
            tekst.Uformatert = "Klippes hver uke";
            kravA.Tekst = tekst;
            ja.KravA = kravA;
            krav.AndreKravJa = ja;
            kodetekst.NstKodetekst_Choice = krav;
            kodeChoice.Kodetekst = kodetekst;
            kode.NstKodeNS_Choice = kodeChoice;
            kode.ID = "K1";
            // Only a year is expected back for this value ("2015"), so the revision is written in
            // a year-only form.
            kode.Revisjon = new XmlDateTime(2015, 1, 1);
            post.Kode = kode;
            NstPostnrdelListe deler = new NstPostnrdelListe();
            NstPostnrdel del = new NstPostnrdel();
            del.Kode = "12";
            del.Type = Enumerations.NsePostnrdeltype.Bygningsdel;
            deler.Postnrdel.Add(del);
            post.Postnrdeler = deler;
            NstPrisinfoPrisforesporsel pris = new NstPrisinfoPrisforesporsel();
            pris.Enhet = "m2";
            pris.Mengde = 2.5m;
            post.Prisinfo = pris;
            poster.Post.Add(post);
            prosjekt.Poster = poster;
            choice.ProsjektNS = prosjekt;
            fsp.NstPrisforesporsel_Choice = choice;
            doc.Prisforesporsel = fsp;
            return doc;
        }

        static XmlNode Select(XmlDocument doc, string path)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("n", "http://www.standard.no/ns3459");
            // The regex puts the "n:" prefix before each step that starts with a capital letter.
            // For example "//Generelt/Dato" becomes "//n:Generelt/n:Dato". In
            // "//AndreKravJa/@Tekst" the "/@" has no capital letter after it, so the attribute
            // step stays unprefixed, which matches attributes that have no namespace.
            return doc.SelectSingleNode(System.Text.RegularExpressions.Regex.Replace(path, "/(?=[A-Z])", "/n:"), ns);
        }

        static string ChildNames(XmlNode node)
        {
            // Only element children are counted, so whitespace text nodes do not change the list.
            return string.Join(",", node.ChildNodes.OfType<XmlElement>().Select(e => e.LocalName));
        }

        [Fact]
        public void PriceRequestIsWrittenAsTheMetadataDescribes()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(BuildRequest().ToXml());

            Assert.Equal("NS3459", doc.DocumentElement.LocalName);
            Assert.Equal("http://www.standard.no/ns3459", doc.DocumentElement.NamespaceURI);
            Assert.Equal("2012", doc.DocumentElement.GetAttribute("Versjon"));
            // xsi:schemaLocation pairs the namespace with a schema location, so only the namespace
            // and the space after it are checked.
            Assert.StartsWith("http://www.standard.no/ns3459 ", doc.DocumentElement.GetAttribute("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance"));
            // The choice groups leave no element of their own.
            Assert.Equal("Generelt,ProsjektNS", ChildNames(Select(doc, "/NS3459/Prisforesporsel")));
            // The date is written with a midnight time part.
            Assert.Equal("2024-05-17T00:00:00", Select(doc, "//Generelt/Dato").InnerText);
            XmlNode post = Select(doc, "//Poster/Post");
            // Kode is assigned before Postnrdeler in BuildRequest but is written after it, so the
            // schema order decides the element order, not the order of assignment.
            Assert.Equal("ID,Postnr,Postnrdeler,Kode,Prisinfo", ChildNames(post));
            Assert.Equal("2015", Select(doc, "//Post/Kode/Revisjon").InnerText);
            Assert.Equal("Overskrift,AndreKravJa", ChildNames(Select(doc, "//Kode/Kodetekst")));
            // Tekst and Gruppe are never set in BuildRequest, so the library writes these fixed
            // attribute values on its own.
            Assert.Equal("Andre krav:", Select(doc, "//AndreKravJa/@Tekst").Value);
            Assert.Equal("a)", Select(doc, "//AndreKravJa/KravA/@Gruppe").Value);
            Assert.Equal("Klippes hver uke", Select(doc, "//KravA/Tekst/Uformatert").InnerText);
            // Unset optional items stay out; an attribute at its default value too.
            Assert.Equal("Enhet,Mengde", ChildNames(Select(doc, "//Post/Prisinfo")));
            // The decimal 2.5m is written with a point, whatever the current culture.
            Assert.Equal("2.5", Select(doc, "//Prisinfo/Mengde").InnerText);
            Assert.Null(Select(doc, "//Prisinfo/@Opsjon"));
        }

        [Fact]
        public void WrittenRequestReadsBack()
        {
            string xml = BuildRequest().ToXml();
            NS3459 read = (NS3459)Welralio.ByggOffice.NS3459.v2012Lib.ClassFactory.FromXml(xml);

            // ChoiceSelectedElement names the branch of the root's choice that was read.
            Assert.Equal("Prisforesporsel", read.ChoiceSelectedElement);
            Assert.Equal(17, read.Prisforesporsel.Generelt.Dato.Day);
            // Comparing whole strings proves the round trip loses nothing and reorders nothing.
            Assert.Equal(xml, read.ToXml());
        }

        [Fact]
        public void MissingMandatoryElementIsRefused()
        {
            NS3459 doc = BuildRequest();
            NstKodeNS kode = doc.Prisforesporsel.NstPrisforesporsel_Choice.ProsjektNS.Poster.Post[0].Kode;
            // A new choice with no branch selected stands in for the missing mandatory Kodetekst
            // content. ToXml throws, and the message names the choice.
            kode.NstKodeNS_Choice.Kodetekst.NstKodetekst_Choice = new NstKodetekst_Choice();
            Assert.Contains("nstKodetekst_Choice", Assert.Throws<LtInvalidStateException>(() => doc.ToXml()).Message);

            string xml = BuildRequest().ToXml();
            XmlDocument withoutGenerelt = new XmlDocument();
            withoutGenerelt.LoadXml(xml);
            XmlNode prisforesporsel = Select(withoutGenerelt, "/NS3459/Prisforesporsel");
            // LoadXml drops whitespace that does not matter, so FirstChild is Generelt, the first
            // element listed in the earlier check.
            prisforesporsel.RemoveChild(prisforesporsel.FirstChild);
            Assert.Contains("Generelt", Assert.Throws<LtException>(() => Welralio.ByggOffice.NS3459.v2012Lib.ClassFactory.FromXml(withoutGenerelt.OuterXml)).Message);
        }

        [Fact]
        public void WhitespaceOnlyTextIsRefusedByTheMinimumLength()
        {
            // A value made only of whitespace fails the minimum length, so it is checked after the
            // whitespace is removed.
            Assert.Throws<LtInvalidValueException>(() => new NstMatrisevalgPost_Type().Tekst = "   ");
            NstDelpost delpost = new NstDelpost();
            Assert.Throws<LtInvalidValueException>(() => delpost.Mengderegel = " \t ");
            Assert.Throws<LtInvalidValueException>(() => delpost.Enhet = "  ");
            // After a refused set, Enhet still counts as not valid.
            Assert.False(delpost.IsValidEnhet);
            delpost.Enhet = " m2 ";
            // Surrounding spaces are trimmed before the value is stored.
            Assert.Equal("m2", delpost.Enhet);
        }
    }
}
