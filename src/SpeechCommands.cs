/*
 * Classifies recognised speech phrases. IsCommandOrHighlight first looks for a verb-led command,
 * where a leading verb such as open or toggle is followed by a feature name that maps to a tag,
 * and otherwise matches the whole phrase against fixed highlighter phrases. IsTextCommand matches
 * a few whole deletion phrases. IsPunctuationCommand picks the French or English table from a
 * language code and reports the symbol to insert along with spacing and capitalisation flags. All
 * matching is exact on lower-cased, trimmed text, so extra inner spaces or other wording give no
 * match, and the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalkAndType
{
    public static class SpeechCommands
    {
        /// <summary>
        /// Returns true with the tag in keyword when the phrase is a verb-led command or a
        /// highlighter phrase, and false with an empty keyword otherwise. For example, "Open spell
        /// check" has the verb open, and the rest, "spell check", maps to "Spell". "highlight
        /// yellow" passes the verb check, but "yellow" is not a feature name, so the whole phrase
        /// is then matched as a highlighter phrase and gives "Highlight Yellow".
        /// </summary>
        public static bool IsCommandOrHighlight(string value, out string keyword)
        {
            // The verb check short-circuits, so IsRWCommand is only reached when the first word is
            // one of the listed verbs. The verb itself is dropped, so "open dictionary" and "close
            // dictionary" both give the tag "Dictionary".
            if (value.FirstWordIsRWCommand() && IsRWCommand(value, out keyword))
                return true;
            // Reached when there is no listed verb or the rest of the phrase is not a feature
            // name. This call assigns keyword on every path, so a failed first branch leaves no
            // tag behind.
            if (IsHighlightCommand(value, out keyword))
                return true;

            return false;
        }

        /// <summary>
        /// True only when the text contains a space and the part before the first space,
        /// lower-cased, is one of the listed verbs. A single word such as "dictionary" has no space
        /// and returns false. The text is not trimmed, so a leading space makes the first word
        /// empty and the result false.
        /// </summary>
        private static bool FirstWordIsRWCommand(this string value)
        {
            // Check for leading word.
            var spaceIndex = value.IndexOf(" ");
            if (spaceIndex < 0)
                return false;
            var firstWord = value.Substring(0, spaceIndex).ToLower();
            switch (firstWord)
            {
                // erase and collect are listed so that "erase highlights" and "collect highlights"
                // pass this check. IsRWCommand has no case for "highlights", so those phrases are
                // then resolved by IsHighlightCommand.
                case "open":
                case "start":
                case "close":
                case "stop":
                case "toggle":
                case "click":
                case "highlight":
                case "erase":
                case "collect":
                    {
                        return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// Returns true only for five fixed deletion phrases, compared after trimming and
        /// lower-casing. "Delete This " matches, but "delete this word" does not.
        /// </summary>
        public static bool IsTextCommand(this string value)
        {
            var strValue = value.Trim().ToLower();

            if (strValue == "delete this" || strValue == "delete text" || strValue == "delete words" || strValue == "remove text" || strValue == "remove words")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Maps the words after the leading verb to a tag, with several spoken forms sharing one
        /// tag; "spelling", "spell check" and "check it" all give "Spell". Any other text gives an
        /// empty tag and false.
        /// </summary>
        private static bool IsRWCommand(string value, out string buttonTag)
        {
            // RemoveFirstWord has already lower-cased and end-trimmed the keyword, so the labels
            // are written in lower case and must match the inner spacing exactly.
            var keyword = value.RemoveFirstWord();
            switch (keyword)
            {
                case "spelling":
                case "spell check":
                case "check it":
                    buttonTag = "Spell";
                    return true;

                case "prediction":
                    buttonTag = "Prediction";
                    return true;

                case "dictionary":
                    buttonTag = "Dictionary";
                    return true;

                case "pop-up dictionary":
                case "pop up dictionary":
                    buttonTag = "pop-up dictionary";
                    return true;

                case "image dictionary":
                case "picture dictionary":
                    buttonTag = "ImageDictionary";
                    return true;

                case "scan text":
                    buttonTag = "Scan";
                    return true;

                case "audio maker":
                case "speech maker":
                    buttonTag = "AudioMaker";
                    return true;

                case "dictation":
                    buttonTag = "TalkAndTypeDictation";
                    return true;

                // A bare "speech" keyword maps here while "speech maker" maps to AudioMaker. The
                // switch compares whole strings, so the two never collide.
                case "talk and type":
                case "speech input":
                case "speech":
                    buttonTag = "TalkAndType";
                    return true;

                case "translator":
                    buttonTag = "Translator";
                    return true;

                case "help":
                    buttonTag = "Help";
                    return true;

                case "screenshot reader":
                case "screen reader":
                    buttonTag = "Screenshot Reader";
                    return true;

                case "study skills":
                case "vocabulary":
                case "vocabulary tool":
                case "study skills vocabulary tool":
                    buttonTag = "VocabList";
                    return true;

                case "pdf aloud":
                case "pdf reader":
                    buttonTag = "PDFAloud";
                    return true;

                case "screen masking":
                    {
                        buttonTag = "Screen Masking";
                        return true;
                    }

                case "voice note":
                    {
                        buttonTag = "Voice Note";
                        return true;
                    }

                // Unmatched keywords end here with an empty tag and false, which lets
                // IsCommandOrHighlight go on to the highlighter phrases.
                case "Read the web":
                default:
                    buttonTag = "";
                    return false;
            }
        }

        /// <summary>
        /// Matches the entire phrase rather than a keyword after a verb. "highlight yellow" and
        /// "yellow highlighter" both give "Highlight Yellow", but "highlight in yellow" gives
        /// nothing.
        /// </summary>
        private static bool IsHighlightCommand(string value, out string buttonTag)
        {
            var strValue = value.ToLower().Trim();

            switch (strValue)
            {
                case "highlight yellow":
                case "yellow highlighter":
                    buttonTag = "Highlight Yellow";
                    return true;

                case "highlight blue":
                case "blue highlighter":
                    buttonTag = "Highlight Blue";
                    return true;

                case "highlight green":
                case "green highlighter":
                    buttonTag = "Highlight Green";
                    return true;

                case "highlight pink":
                case "pink highlighter":
                    buttonTag = "Highlight Pink";
                    return true;

                case "erase highlights":
                    buttonTag = "Erase Highlights";
                    return true;

                case "collect highlights":
                    buttonTag = "Collect Highlights";
                    return true;

                default:
                    buttonTag = "";
                    return false;
            }
        }

        /// <summary>
        /// Returns the text after the first space, lower-cased, with trailing whitespace removed.
        /// With no space, IndexOf gives -1, so first becomes 0 and the whole string is returned.
        /// Only trailing whitespace is trimmed, so "open  help" with two spaces yields " help",
        /// which matches no case in IsRWCommand.
        /// </summary>
        private static string RemoveFirstWord(this string value)
        {
            // Strip command off string and search on keyword only.
            var first = value.IndexOf(" ") + 1;

            return value.Substring(first).TrimEnd().ToLower();
        }

        // Selects the French or English punctuation commands by the given language.
        internal static bool IsPunctuationCommand(string value, string language, out bool removeSpace, out string punctuation, out bool capitaliseNextWord, out bool noFollowingSpace)
        {
            // Every output gets its default before the try block, so the caller sees false, an
            // empty punctuation and cleared flags both when nothing matches and when an exception
            // is thrown.
            bool found = false;
            removeSpace = false;
            capitaliseNextWord = false;
            noFollowingSpace = false;
            punctuation = "";
            try
            {
                // Any language string containing "fr-" in any case, such as "fr-FR" or "FR-ca",
                // selects the French table. Everything else, for example "en-GB", uses English. A
                // null language throws here and ends up in the catch block.
                if (language.ToLower().Contains("fr-"))
                    found = IsPunctuationCommandFrench(value, out removeSpace, out punctuation, out capitaliseNextWord, out noFollowingSpace);
                else
                    found = IsPunctuationCommandEnglish(value, out removeSpace, out punctuation, out capitaliseNextWord, out noFollowingSpace);
            }
            catch (Exception e) 
            {
                // The exception is swallowed. When a WPF Application exists, the message is
                // written to the trace through its Dispatcher, and Invoke blocks this call until
                // the UI thread has run it. Without an Application nothing is logged. Either way
                // found stays false, because its assignment never completed.
                if (System.Windows.Application.Current != null)
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(
                    new Action(() =>
                    {
                        System.Diagnostics.Trace.WriteLine("Error in method " + e.ToString(), "Talk And Type");
                    }));
                }
            }
            return found;
        }

        /// <summary>
        /// Check to see if the value passed in is a punctuation command.
        /// </summary>
        /// <param name="value">Typically a (partial) phrase of speech recognition.</param>
        /// <param name="removeSpace">True if the command should also remove the preceeding space.</param>
        /// <returns>True is the value is a punctuation command.</returns>
        private static bool IsPunctuationCommandEnglish(string value, out bool removeSpace, out string punctuation, out bool capitaliseNextWord, out bool noFollowingSpace)
        {
            // Flags are cleared first because only some cases set them, while every branch sets
            // punctuation. removeSpace is set for marks that attach to the word before, such as
            // commas and closing brackets. noFollowingSpace is set for opening brackets and quotes
            // and for the decimal point. capitaliseNextWord is set only for the sentence enders
            // ".", "!" and "?". The value is trimmed and lower-cased, so "Full Stop " matches
            // "full stop".
            removeSpace = false;
            capitaliseNextWord = false;
            noFollowingSpace = false;

            switch (value.Trim().ToLower())
            {
                case "comma":
                case "comma sign":
                case "comma symbol":
                // Spoken names and the bare symbol are both accepted, so a recogniser that already
                // returns "," is handled the same as "comma".
                case ",":
                    {
                        punctuation = ",";
                        removeSpace = true;
                        return true;
                    }

                case "semicolon":
                case "semicolon sign":
                case "semicolon symbol":
                    {
                        punctuation = ";";
                        removeSpace = true;
                        return true;
                    }

                case "period":
                case "period sign":
                case "period symbol":
                case "full stop":
                case ".":
                    {
                        punctuation = ".";
                        removeSpace = true;
                        capitaliseNextWord = true;
                        return true;
                    }

                // A decimal point joins the parts of a number: no space either side, no capital.
                case "decimal point":
                    {
                        punctuation = ".";
                        removeSpace = true;
                        noFollowingSpace = true;
                        return true;
                    }

                case "colon":
                case "colon sign":
                case "colon symbol":
                    {
                        punctuation = ":";
                        removeSpace = true;
                        return true;
                    }

                case "exclamation mark":
                case "exclamation point":
                case "!":
                    {
                        punctuation = "!";
                        removeSpace = true;
                        capitaliseNextWord = true;
                        return true;
                    }

                case "question mark":
                case "?":
                    {
                        punctuation = "?";
                        removeSpace = true;
                        capitaliseNextWord = true;
                        return true;
                    }

                // An opening quote sets noFollowingSpace but keeps the space before it. Plain
                // "double quote" and "inverted commas" count as opening, and only the explicit
                // close phrases set removeSpace.
                case "double quote":
                case "inverted commas":
                case "open double quote":
                case "open inverted commas":
                case "open speech marks":
                    {
                        punctuation = "\"";
                        noFollowingSpace = true;
                        return true;
                    }

                case "close inverted commas":
                case "close double quote":
                case "close speech marks":
                    {
                        removeSpace = true;
                        punctuation = "\"";
                        return true;
                    }

                // Every apostrophe phrase, open or close, yields the same "'" with no flags, so
                // the spacing around it is left as it comes.
                case "apostrophe":
                case "apostrophe symbol":
                case "single quote":
                case "open apostrophe":
                case "open single quote":
                case "close apostrophe":
                case "close single quote":
                    {
                        punctuation = "'";
                        return true;
                    }

                // From here to the end, symbols set no flags unless they are brackets or braces.
                // Opening forms set noFollowingSpace and closing forms set removeSpace, the same
                // as the quotes.
                case "greater than sign":
                case "close angle bracket":
                    {
                        punctuation = ">";
                        return true;
                    }

                case "less than sign":
                case "open angle bracket":
                    {
                        punctuation = "<";
                        return true;
                    }

                case "forward slash":
                    {
                        punctuation = "/";
                        return true;
                    }

                case "backslash":
                    {
                        punctuation = "\\";
                        return true;
                    }

                case "tilde":
                case "tilde symbol":
                    {
                        punctuation = "~";
                        return true;
                    }

                case "at sign":
                case "at symbol":
                    {
                        punctuation = "@";
                        return true;
                    }

                case "number sign":
                case "number symbol":
                    {
                        punctuation = "#";
                        return true;
                    }

                case "pound sign":
                case "pound symbol":
                    {
                        // The pound phrases give the sterling sign; the hash sign comes from
                        // "number sign" above.
                        punctuation = "£";
                        return true;
                    }

                case "dollar sign":
                case "dollar symbol":
                    {
                        punctuation = "$";
                        return true;
                    }

                case "percent sign":
                case "percent symbol":
                    {
                        punctuation = "%";
                        return true;
                    }

                case "caret sign":
                case "caret symbol":
                    {
                        punctuation = "^";
                        return true;
                    }

                case "open parenthesis":
                case "open bracket":
                    {
                        punctuation = "(";
                        noFollowingSpace = true;
                        return true;
                    }

                case "close parenthesis":
                case "close bracket":
                    {
                        punctuation = ")";
                        removeSpace = true;
                        return true;
                    }

                case "underscore":
                    {
                        punctuation = "_";
                        return true;
                    }

                // Hyphen, minus and dash phrases all give the same ASCII hyphen-minus with no
                // flags, so the spacing around it is unchanged.
                case "hyphen":
                case "minus sign":
                case "minus symbol":
                case "dash sign":
                case "dash symbol":
                    {
                        punctuation = "-";
                        return true;
                    }

                case "equal sign":
                    {
                        punctuation = "=";
                        return true;
                    }

                case "open brace":
                case "open curly bracket":
                case "open curly brackets":
                    {
                        punctuation = "{";
                        noFollowingSpace = true;
                        return true;
                    }

                case "close brace":
                case "close curly bracket":
                case "close curly brackets":
                    {
                        punctuation = "}";
                        removeSpace = true;
                        return true;
                    }

                case "open square bracket":
                    {
                        punctuation = "[";
                        noFollowingSpace = true;
                        return true;
                    }

                case "close square bracket":
                    {
                        punctuation = "]";
                        removeSpace = true;
                        return true;
                    }

                case "vertical bar":
                    {
                        punctuation = "|";
                        return true;
                    }

                // The emoticon phrases return strings of several characters, so punctuation is not
                // always a single character.
                case "smiley face":   //:-)
                    {
                        punctuation = ":-)";
                        return true;
                    }

                case "frowny face":  // :-(
                    {
                        punctuation = ":-(";
                        return true;
                    }

                case "winky face":    //;-)
                    {
                        punctuation = ";-)";
                        return true;
                    }

                // Any other phrase returns false with an empty punctuation and all flags false.
                default:
                    {
                        punctuation = "";
                        return false;
                    }
            }
        }


        // French version of IsPunctuationCommand
        private static bool IsPunctuationCommandFrench(string value, out bool removeSpace, out string punctuation, out bool capitaliseNextWord, out bool noFollowingSpace)
        {
            // Follows the same contract as the English table, using French phrases. Each symbol
            // carries the same flags as its English counterpart; for example, "point" sets
            // removeSpace and capitaliseNextWord just like "period".
            removeSpace = false;
            capitaliseNextWord = false;
            noFollowingSpace = false;

            switch (value.Trim().ToLower())
            {
                case "virgule":
                case ",":
                    {
                        punctuation = ",";
                        removeSpace = true;
                        return true;
                    }

                // The hyphenated and spaced spellings are both listed because matching is exact.
                // "deux points" below also accepts the digit form "2 points".
                case "point-virgule":
                case "point virgule":
                    {
                        punctuation = ";";
                        removeSpace = true;
                        return true;
                    }

                case "point":
                case ".":
                    {
                        punctuation = ".";
                        removeSpace = true;
                        capitaliseNextWord = true;
                        return true;
                    }

                case "point décimal":
                    {
                        punctuation = ".";
                        removeSpace = true;
                        noFollowingSpace = true;
                        return true;
                    }

                case "deux-points":
                case "deux points":
                case "2 points":
                    {
                        punctuation = ":";
                        removeSpace = true;
                        return true;
                    }

                // Several French phrases here and below use the typographic apostrophe ’ rather
                // than the ASCII '. Text written with the ASCII apostrophe, such as "point
                // d'exclamation", does not match.
                case "point d’exclamation":
                case "!":
                    {
                        punctuation = "!";
                        removeSpace = true;
                        capitaliseNextWord = true;
                        return true;
                    }

                case "point d’interrogation":
                case "?":
                    {
                        punctuation = "?";
                        removeSpace = true;
                        capitaliseNextWord = true;
                        return true;
                    }

                // As in English, "guillemets doubles" on its own counts as an opening quote.
                case "guillemets doubles":
                case "ouvrir les guillemets doubles":
                case "ouvrir les guillemets":
                    {
                        punctuation = "\"";
                        noFollowingSpace = true;
                        return true;
                    }

                case "fermer les guillemets doubles":
                case "fermer les guillemets":
                    {
                        removeSpace = true;
                        punctuation = "\"";
                        return true;
                    }

                case "apostrophe":
                    {
                        punctuation = "'";
                        return true;
                    }

                case "signe supérieur":
                    {
                        punctuation = ">";
                        return true;
                    }

                case "signe inférieur":
                    {
                        punctuation = "<";
                        return true;
                    }

                case "barre oblique":
                    {
                        punctuation = "/";
                        return true;
                    }

                case "barre oblique inverse":
                    {
                        punctuation = "\\";
                        return true;
                    }

                case "tilde":
                    {
                        punctuation = "~";
                        return true;
                    }

                case "arobase":
                    {
                        punctuation = "@";
                        return true;
                    }

                case "signe dièse":
                    {
                        punctuation = "#";
                        return true;
                    }

                case "livre sterling":
                    {
                        punctuation = "£";
                        return true;
                    }

                case "symbole dollar":
                    {
                        punctuation = "$";
                        return true;
                    }

                case "symbole pour cent":
                    {
                        punctuation = "%";
                        return true;
                    }

                case "accent circonflexe":
                    {
                        punctuation = "^";
                        return true;
                    }

                case "parenthèse ouvrante":
                    {
                        punctuation = "(";
                        noFollowingSpace = true;
                        return true;
                    }

                case "parenthèse fermante":
                    {
                        punctuation = ")";
                        removeSpace = true;
                        return true;
                    }

                case "trait de soulignement":
                    {
                        punctuation = "_";
                        return true;
                    }

                case "trait d’union":
                case "signe moins":
                case "tiret":
                    {
                        punctuation = "-";
                        return true;
                    }

                case "signe égal":
                    {
                        punctuation = "=";
                        return true;
                    }

                case "accolade ouvrante":
                    {
                        punctuation = "{";
                        noFollowingSpace = true;
                        return true;
                    }

                case "accolade fermante":
                    {
                        punctuation = "}";
                        removeSpace = true;
                        return true;
                    }

                case "crochet ouvrant":
                    {
                        punctuation = "[";
                        noFollowingSpace = true;
                        return true;
                    }

                case "crochet fermant":
                    {
                        punctuation = "]";
                        removeSpace = true;
                        return true;
                    }

                case "barre verticale":
                    {
                        punctuation = "|";
                        return true;
                    }

                case "visage souriant":   //:-)
                    {
                        punctuation = ":-)";
                        return true;
                    }

                case "visage triste":  // :-(
                    {
                        punctuation = ":-(";
                        return true;
                    }

                // The œ is a single ligature character, so the phrase matches only if the
                // recogniser returns that character.
                case "clin d’œil":    //;-)
                    {
                        punctuation = ";-)";
                        return true;
                    }

                // Unmatched phrases give false and an empty punctuation, with the flags still
                // false from the start of the method.
                default:
                    {
                        punctuation = "";
                        return false;
                    }
            }
        }
    }
}
