/*
 * Looks up display text for reports. GetResourceLabel parses a user message of the form
 * VALUES=codes,labels into two ;-separated lists and returns the label at the same position as the
 * given code. GetLocalizedText picks a text by code from a loaded list and falls back to a
 * default.
 */
using System;
using System.Collections.Generic;
using NordeNia;
using ElvoVel.BaseReport.Model;

namespace ElvoVel.BaseReport
{
    public class ReportUtil
    {
        public static string GetResourceLabel(string resourceName, string resourceValue)
        {
            string resourceLabel = null;
            if (String.IsNullOrEmpty(resourceName) || String.IsNullOrEmpty(resourceValue))
                return resourceLabel;
            string labelAndValuesString = cJTApplicationText.GetUserMessage(resourceName);
            if (String.IsNullOrEmpty(labelAndValuesString))
                return resourceLabel;
            
            string labelString = "";
            string valueString = "";

            // Example: the message "VALUES=A;B,Alpha;Beta" becomes "A;B,Alpha;Beta". The first
            // comma splits it into "A;B" and "Alpha;Beta", and the code "B" yields "Beta". Without
            // a comma both lists are [""], so nothing matches and null is returned.
            string tmp = labelAndValuesString.Replace("VALUES=", "");
            int ind = tmp.IndexOf(",");
            if (ind > -1)
            {
                labelString = tmp.Substring(0, ind);
                valueString = tmp.Substring(ind + 1);
            }


            string[] labels = labelString.Split(';');
            string[] values = valueString.Split(';');
            if (labels.Length != values.Length)
                return resourceLabel;
         
            for (int i = 0; i < labels.Length; i++)
            {
                if (labels[i] == resourceValue)
                {
                    resourceLabel = values[i];
                    break;
                }
            }

            return resourceLabel;
        }

        public static string GetLocalizedText(List<LocalizedText> localizedTexts, string textCode, string defaultText)
        {
            string localizedText = defaultText;
            if (localizedTexts == null)
                return localizedText;
            // The first entry with a matching TextCode wins, and its Text is returned as is, even
            // if it is empty.
            int index = localizedTexts.FindIndex(x => x.TextCode == textCode);
            if (index >= 0)
                localizedText = localizedTexts[index].Text;
            
            return localizedText;
        }
    }
}
