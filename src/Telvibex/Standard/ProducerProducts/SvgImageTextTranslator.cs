/*
 * Translates German captions inside SVG markup into English by finding text that follows a
 * `text-anchor="middle"` attribute and swapping it for an entry from a German-to-English
 * dictionary. Both methods use the same two regex patterns: one for text placed directly after the
 * attribute, and one for text separated from it by other attributes. Text without a non-empty
 * translation stays as it is. The first caption replaced is reported to an optional callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Telvibex.Standard.ProducerProducts
{
    public class SvgImageTextTranslator
    {
        /// <summary>
        /// Keys are German texts and values are English texts. Keys are compared by exact string
        /// equality.
        /// </summary>
        private readonly Dictionary<string, string> _textDeEnDictionary;
        public SvgImageTextTranslator(Dictionary<string, string> textDeEnDictionary)
        {
            _textDeEnDictionary = textDeEnDictionary;
        }

        /// <summary>
        /// Returns all first-pattern matches, followed by all second-pattern matches.
        /// </summary>
        public List<string> GetTextParts(string svgImageAsText)
        {
            // The greedy `.{1,}` does not cross line breaks, so the capture runs to the last `<`
            // on the same line.
            Regex regex = new Regex(@"text-anchor=""middle"">(.{1,})<");
            List<string> germanTextPartsInSvgXml=new List<string>();
            foreach (Match match in regex.Matches(svgImageAsText))
            {
                germanTextPartsInSvgXml.Add(match.Groups[1].Value);
            }

            // Group 2 holds the text between a later `>` and `<`.
            Regex regexSub = new Regex(@"text-anchor=""middle""(.{1,})>(.{1,})<");
            foreach (Match match in regexSub.Matches(svgImageAsText))
            {
                germanTextPartsInSvgXml.Add(match.Groups[2].Value);
            }

            return germanTextPartsInSvgXml;
        }

        public string ReplaceWithEnglishText(string svgImageAsText, Action<string, string> onTitleExtracted)
        {
            Regex regex = new Regex(@"text-anchor=""middle"">(.{1,})<");
            MatchCollection matches = regex.Matches(svgImageAsText);

            // It is more efficient to iterate a MatchCollection in reverse, however then the OnTitleExtracted action would be called in inverse order.
           int posShift = 0;
           int counter = 0;
            // iterate entries, replace them with english entry if available record the idx and len.
            foreach (Match match in matches)
            {
                Group group = match.Groups[1];
                string germanEntry = group.Value;
                string englishEntry = GetEnglishEntryFromDictionary(germanEntry);

                if (String.IsNullOrEmpty(englishEntry))
                {
                    englishEntry = germanEntry;
                }

                // Only the first match is reported, treated as the title.
                if (counter == 0 && onTitleExtracted != null)
                {
                    onTitleExtracted(germanEntry, englishEntry);
                }

                // Match indices refer to the string before any edits, so `posShift` adds the net
                // length change so far. For example, replacing 5 characters with 8 sets the shift
                // to 3, so a group at 30 is edited at 33.
                svgImageAsText = svgImageAsText.Remove(group.Index + posShift, group.Length);
                svgImageAsText = svgImageAsText.Insert(group.Index + posShift, englishEntry);

                posShift += englishEntry.Length - group.Length;
                counter++;
            }


            // This pass scans the already-edited string, so its matches and shift start fresh.
            Regex regexSub = new Regex(@"text-anchor=""middle""(.{1,})>(.{1,})<");
            MatchCollection matchesSub= regexSub.Matches(svgImageAsText);
            posShift = 0;
            foreach (Match match in matchesSub)
            {
                Group group = match.Groups[2];
                string germanEntry = group.Value;
                string englishEntry = GetEnglishEntryFromDictionary(germanEntry);

                if (String.IsNullOrEmpty(englishEntry))
                {
                    englishEntry = germanEntry;
                }

                svgImageAsText = svgImageAsText.Remove(group.Index + posShift, group.Length);
                svgImageAsText = svgImageAsText.Insert(group.Index + posShift, englishEntry);

                posShift += englishEntry.Length - group.Length;
            }


            return svgImageAsText;
        }

        private string GetEnglishEntryFromDictionary(string germanEntry)
        {
            // Scans the pairs one by one. When no key matches, the default pair yields a null
            // value.
            string currentEntry = _textDeEnDictionary
                .SingleOrDefault(m => m.Key == germanEntry)
                    .Value;

            // An empty translation counts as missing, so callers fall back to the German text.
            return String.IsNullOrEmpty(currentEntry) 
                ? null 
                : currentEntry;
        }
    }
}
