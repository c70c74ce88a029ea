/*
 * Writes a one-event vCalendar file for the chosen node into the temp folder, replacing any
 * earlier file of that name, with the event set on the node's date from fixed start and end times.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace SeldaNex
{
    public class cCalendarItem
    {
        public void CreateCalendarFile(WELDEBEX.cNodeType chosennode)
        {
            //Start by making a event on the calendar
            string newfile = NordeNia.cStartData.JTTempPath + "\\NewCalendar.vcs";
            // The writer below opens in append mode, so without this delete a second call would
            // add another calendar block to the old file.
            if (System.IO.File.Exists(newfile))
            {
                System.IO.File.Delete(newfile);
            }
            System.IO.StreamWriter outputfile = new System.IO.StreamWriter(newfile, true);
            //Convert dates to correct format
            string datestartts = chosennode.NodeDate.Year.ToString() + chosennode.NodeDate.Month.ToString("00") + chosennode.NodeDate.Day.ToString("00") + "T080034Z";
            string datefinishts = chosennode.NodeDate.Year.ToString() + chosennode.NodeDate.Month.ToString("00") + chosennode.NodeDate.Day.ToString("00") + "T150034Z";
            //Write to the file
            outputfile.WriteLine("BEGIN:VCALENDAR");
            outputfile.WriteLine("BEGIN:VEVENT");
            outputfile.WriteLine("SUMMARY:" + chosennode.NodeName);
            outputfile.WriteLine("DESCRIPTION:For tilgang til jobben - klikk på følgende link");
            outputfile.WriteLine("DTSTART:" + datestartts);
            outputfile.WriteLine("DTEND:" + datefinishts);
            outputfile.WriteLine("END:VEVENT");
            outputfile.WriteLine("END:VCALENDAR");
            // Close flushes the buffered lines to disk.
            outputfile.Close();
            //End of calendar part
        }
    }
}
