/*
 * Checks XmlConfigFile against real files in new folders: reading missing keys, saving and
 * reloading, picking up edits made outside the object, and walking every parameter. The lists
 * returned by GetSections and GetKeys always end with a null entry. A second instance that loads
 * the same file checks what was actually saved.
 */
using System.IO;
using DRADAVAN;
using Xunit;

namespace QSL_Printer.Tests
{
    public class XmlConfigFileTests
    {
        /// <summary>
        /// Create is called before any get or set, so every test starts from an empty file of its
        /// own.
        /// </summary>
        private static XmlConfigFile NewFile(out string theFilename)
        {
            theFilename = Path.Combine(Gui.NewFolder(), "config.xml");
            XmlConfigFile theConfig = new XmlConfigFile();
            theConfig.Create(theFilename);
            return theConfig;
        }

        [Fact]
        public void AMissingKeyGivesEmptyAndIsAddedOnlyWhenAsked()
        {
            string theFilename;
            XmlConfigFile theConfig = NewFile(out theFilename);
            Assert.Equal("", theConfig.GetParameter("QSL", "BatchSize"));
            // An empty file yields a list that holds only the closing null.
            Assert.Equal(new string[] { null }, theConfig.GetSections());

            // Passing true adds the missing key with an empty value and saves it, which is why the
            // reread instance lists it.
            Assert.Equal("", theConfig.GetParameter("URL", "ARRL.DXCC_CountryList.URL", true));
            XmlConfigFile theReread = new XmlConfigFile(theFilename);
            theReread.Load();
            Assert.Equal(new[] { "ARRL.DXCC_CountryList.URL", null }, theReread.GetKeys("URL"));
        }

        [Fact]
        public void SetParameterSavesSoANewLoadReadsItBackWithNullEndedLists()
        {
            string theFilename;
            XmlConfigFile theConfig = NewFile(out theFilename);
            theConfig.SetParameter("QSL", "BatchSize", "10");
            theConfig.SetParameter("QSL", "3rdPartyTraffic_DXCC_Codes", "291,006,");
            theConfig.SetParameter("Network", "PRIRENIA.UDP.RX.PORT", "52001");
            // Setting an existing key replaces its value and does not add a second entry, so
            // BatchSize reads back as 20 and appears once.
            theConfig.SetParameter("QSL", "BatchSize", "20");
            // Passing false skips the save, so the Unsaved section is absent from the reread file.
            theConfig.SetParameter("Unsaved", "Key", "Value", false);

            XmlConfigFile theReread = new XmlConfigFile(theFilename);
            theReread.Load();
            Assert.Equal("20", theReread.GetParameter("QSL", "BatchSize"));
            Assert.Equal("291,006,", theReread.GetParameter("QSL", "3rdPartyTraffic_DXCC_Codes"));
            Assert.Equal(new[] { "QSL", "Network", null }, theReread.GetSections());
            Assert.Equal(new[] { "BatchSize", "3rdPartyTraffic_DXCC_Codes", null }, theReread.GetKeys("QSL"));
            // An unknown section gives only the closing null.
            Assert.Equal(new string[] { null }, theReread.GetKeys("NoSuchSection"));
        }

        [Fact]
        public void AChangeMadeToTheFileFromOutsideIsReadAndKeptByTheNextSet()
        {
            string theFilename;
            XmlConfigFile theConfig = NewFile(out theFilename);
            theConfig.SetParameter("QSL", "BatchSize", "10");
            // The editor's save; its time is set apart, as a save in the same clock tick keeps the time.
            File.WriteAllText(theFilename, File.ReadAllText(theFilename).Replace("Value=\"10\"", "Value=\"25\""));
            // The write time is moved forward so the instance sees the file as newer and rereads
            // it on the next GetParameter.
            File.SetLastWriteTimeUtc(theFilename, File.GetLastWriteTimeUtc(theFilename).AddSeconds(1));
            Assert.Equal("25", theConfig.GetParameter("QSL", "BatchSize"));

            File.WriteAllText(theFilename, File.ReadAllText(theFilename).Replace("Value=\"25\"", "Value=\"30\""));
            File.SetLastWriteTimeUtc(theFilename, File.GetLastWriteTimeUtc(theFilename).AddSeconds(2));
            // SetParameter rereads the changed file before saving, so the outside value 30 is kept
            // and not overwritten with the old 25.
            theConfig.SetParameter("QSL", "TemplateDirectory", "/tmp");
            Assert.Contains("Key=\"BatchSize\" Value=\"30\"", File.ReadAllText(theFilename));
        }

        [Fact]
        public void TheWalkVisitsEveryParameterInFileOrderAndEmptySectionsOnce()
        {
            string theFilename;
            XmlConfigFile theConfig = NewFile(out theFilename);
            // Starting a walk on a file with no sections returns false.
            Assert.False(theConfig.GetFirstParameter());
            File.WriteAllText(theFilename, "<Configuration><Section Name=\"A\"><Parameter Key=\"1\" Value=\"one\"/>" +
                "<Parameter Key=\"2\" Value=\"two\"/></Section><Section Name=\"B\"/><Section Name=\"C\">" +
                "<Parameter Key=\"x\" Value=\"\"/></Section></Configuration>");
            theConfig.Load();
            string theWalk = "";
            Assert.True(theConfig.GetFirstParameter());
            do theWalk += string.Format("{0}/{1}={2};", theConfig.GetCurrentSection(), theConfig.GetCurrentKey(), theConfig.GetCurrentValue());
            while (theConfig.GetNextParameter());
            // The empty section B is visited once with an empty key and value, and C's empty value
            // reads as an empty string.
            Assert.Equal("A/1=one;A/2=two;B/=;C/x=;", theWalk);
        }
    }
}
