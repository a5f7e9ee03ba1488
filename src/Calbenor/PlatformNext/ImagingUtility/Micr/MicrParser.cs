/*
 * Turns a raw MICR string into its fields. Parse first normalizes the symbols to lowercase
 * letters: 't' for transit, 'o' for on-us, 'a' for amount and 'd' for dash. It then walks the
 * characters once, using a phase counter to fill the auxiliary on-us, EPC, route, on-us and amount
 * fields in line order. ParseOnUs then splits the on-us text into account and check numbers; when
 * an auxiliary on-us field exists, the check number comes from that field instead.
 */
using System;
using System.Linq;
using System.Text;

namespace Calbenor.PlatformNext.ImagingUtility.Micr
{
    public class MicrParser : IMicrParser
    {
        public MicrParseResult Parse(string micr)
        {
            var result = new MicrParseResult();
            result.NormalizedMicr = NormalizeMicr(micr);

            // HasAuxiliaryOnUs is decided from symbol positions alone, before the walk: it is true
            // when an on-us symbol appears anywhere before the first transit symbol.
            var onUsIndex = result.NormalizedMicr.IndexOf('o');
            var transitIndex = result.NormalizedMicr.IndexOf('t');
            result.HasAuxiliaryOnUs = onUsIndex >= 0 && transitIndex >= 0 && onUsIndex < transitIndex;

            string route = "";
            string auxOnUs = "";
            string epc = "";
            string onUs = "";
            string amount = "";

            // The phases are -1 before any symbol, 0 inside the auxiliary on-us field, 1 after it,
            // 2 inside the route, 3 in the on-us field and 4 in the amount. A symbol arriving in a
            // phase that doesn't expect it clears the buffer and stops the walk, leaving any later
            // fields empty.
            var headerBandPhase = -1;

            var builder = new StringBuilder();

            for (var i = 0; i < result.NormalizedMicr.Length; i++)
            {
                var current = result.NormalizedMicr[i];

                if (current == 'a') // amount
                {
                    // The second amount symbol closes the amount field and ends the walk, so
                    // anything after it is ignored.
                    if (headerBandPhase == 4)
                    {
                        amount = builder.ToString();
                        builder.Clear();
                        break;
                    }

                    if (headerBandPhase == 3)
                    {
                        onUs = builder.ToString();
                        builder.Clear();
                        headerBandPhase = 4;
                        continue;
                    }

                    builder.Clear();
                    break;
                }
                else if (current == 't') // transit
                {
                    if (headerBandPhase == 2)
                    {
                        // The route is kept only when exactly nine characters, spaces included,
                        // sit between the transit symbols. Otherwise Route stays empty, but
                        // parsing still continues into the on-us field.
                        if (builder.Length == 9)
                        {
                            route = builder.ToString();
                        }

                        builder.Clear();
                        headerBandPhase = 3;
                        continue;
                    }

                    if (headerBandPhase < 2)
                    {
                        // Text before the first transit symbol becomes the EPC, whether it starts
                        // the line (phase -1) or follows the closing auxiliary on-us symbol (phase
                        // 1). In phase 0 the unclosed auxiliary text is discarded.
                        if (headerBandPhase != 0)
                        {
                            epc = builder.ToString();
                        }

                        headerBandPhase = 2;
                        builder.Clear();
                        continue;
                    }

                    builder.Clear();
                    break;
                }
                else if (current == 'o') // on-us
                {
                    // The opening on-us symbol is not stored and the buffer is not cleared, so
                    // characters read before it become the start of the auxiliary on-us field.
                    if (headerBandPhase < 0)
                    {
                        headerBandPhase = 0;
                        continue;
                    }

                    if (headerBandPhase == 0)
                    {
                        auxOnUs = builder.ToString();
                        builder.Clear();
                        headerBandPhase = 1;
                        continue;
                    }

                    // Inside the on-us field, 'o' is kept as a separator, because ParseOnUs uses
                    // it to split the check number from the account.
                    if (headerBandPhase == 3)
                    {
                        builder.Append(current);
                        continue;
                    }

                    builder.Clear();
                    break;
                }

                builder.Append(current);
            }

            // A line with no amount symbol ends in phase 3, so the on-us text still in the buffer
            // is saved here.
            if (headerBandPhase == 3 && builder.Length > 0)
            {
                onUs = builder.ToString();
                builder.Clear();
            }

            result.AuxiliaryOnUs = auxOnUs.Trim();
            // Only the last character of the trimmed EPC text is kept.
            result.EPC = RightString(epc.Trim(), 1);
            result.Route = route.Trim();
            result.OnUs = onUs.Trim();

            // The amount digits are read as cents: "0000012345" parses to 12345 and becomes
            // 123.45. Empty or unparseable text leaves Amount null.
            decimal newAmount = 0;
            if (!String.IsNullOrWhiteSpace(amount))
            {
                if (decimal.TryParse(amount, out newAmount))
                {
                    result.Amount = newAmount / 100;
                }
            }

            var onUsResult = ParseOnUs(result.OnUs, result.AuxiliaryOnUs);
            result.Account = onUsResult.Account;
            result.Check = onUsResult.Check;

            return result;
        }

        /// <summary>
        /// micr must not be null, because the first step calls ToLower on it. The letter remapping
        /// runs before the slash and asterisk handling.
        /// </summary>
        public string NormalizeMicr(string micr)
        {
            return NBSMOStoATOD(RangerMicrATOD(micr));
        }

        /// <summary>
        /// Without an auxiliary field, the check number is found from the layout, and each part has
        /// 'd', 'o' and spaces removed. Example: "1234567o 1001" has no trailing 'o', so the text
        /// after the last 'o' gives check "1001" and account "1234567".
        /// </summary>
        ParseOnUsResult ParseOnUs(string onUs, string auxiliaryOnUs)
        {
            var result = new ParseOnUsResult();

            if (String.IsNullOrWhiteSpace(auxiliaryOnUs))
            {
                onUs = onUs.ToLower().Trim();
                if (!String.IsNullOrWhiteSpace(onUs))
                {
                    // When the text ends in 'o', the check is the part before the first space, or
                    // else before the first 'd', or else before the first of two or more 'o's. For
                    // example, "1001 1234567o" gives check "1001" and account "1234567". A single
                    // trailing 'o' with no separator yields only an account.
                    if (onUs.Substring(onUs.Length - 1) == "o")
                    {
                        if (onUs.IndexOf(" ") >= 0)
                        {
                            result.Check = onUs.Substring(0, onUs.IndexOf(" ")).Replace("d", "").Replace("o", "").Replace(" ", "");
                            result.Account = onUs.Substring(onUs.IndexOf(" ")).Replace("d", "").Replace("o", "").Replace(" ", "");
                        }
                        else if (onUs.IndexOf("d") >= 0)
                        {
                            result.Check = onUs.Substring(0, onUs.IndexOf("d")).Replace("d", "").Replace("o", "").Replace(" ", "");
                            result.Account = onUs.Substring(onUs.IndexOf("d")).Replace("d", "").Replace("o", "").Replace(" ", "");
                        }
                        else if (onUs.IndexOf("o") < onUs.LastIndexOf("o"))
                        {
                            result.Check = onUs.Substring(0, onUs.IndexOf("o")).Replace("d", "").Replace("o", "").Replace(" ", "");
                            result.Account = onUs.Substring(onUs.IndexOf("o")).Replace("d", "").Replace("o", "").Replace(" ", "");
                        }
                        else
                        {
                            result.Account = onUs.Replace("d", "").Replace("o", "").Replace(" ", "");
                        }
                    }
                    else if (onUs.IndexOf("o") >= 0)
                    {
                        result.Check = onUs.Substring(onUs.LastIndexOf("o") + 1).Replace("d", "").Replace("o", "").Replace(" ", "");
                        result.Account = onUs.Substring(0, onUs.LastIndexOf("o")).Replace("d", "").Replace("o", "").Replace(" ", "");
                    }
                    else
                    {
                        result.Account = onUs.Replace("d", "").Replace("o", "").Replace(" ", "");
                    }
                }
            }
            else
            {
                // With an auxiliary on-us field, that field is taken unchanged as the check
                // number, and the whole on-us text, stripped of 'd', 'o' and spaces, becomes the
                // account.
                result.Check = auxiliaryOnUs;
                result.Account = onUs.Replace("d", "").Replace("o", "").Replace(" ", "");
            }

            return result;
        }

        private String RangerMicrATOD(String micr)
        {
            micr = micr.ToLower();

            if (micr.Contains("c") || micr.Contains("b"))
            {
                // The remapping runs only when 'c' or 'b' appear. The chained order keeps any
                // character from being mapped twice, so "c1001c d123456789d" becomes "o1001o
                // t123456789t".
                micr = micr.Replace('d', 't').Replace('a', 'd').Replace('b', 'a').Replace('c', 'o');
            }

            // '-' becomes the dash letter 'd' for every input, whether or not the remapping above
            // ran.
            micr = micr.Replace('-', 'd');

            return micr;
        }

        private String NBSMOStoATOD(String micr)
        {
            // Maps '-' to 'd' and '/' to 'o', and removes '*' entirely.
            return micr.Replace('-', 'd').Replace('/', 'o').Replace("*", "");
        }

        /// <summary>
        /// Returns the last length characters; null, empty or shorter strings come back unchanged.
        /// </summary>
        String RightString(String s, int length)
        {
            if (String.IsNullOrEmpty(s) || s.Length <= length)
            {
                return s;
            }
            else
            {
                return s.Substring(s.Length - length, length);
            }
        }

        /// <summary>
        /// Both properties start as empty strings, so Parse never receives a null Account or Check,
        /// even when the on-us text is blank.
        /// </summary>
        class ParseOnUsResult
        {
            public ParseOnUsResult()
            {
                this.Account = "";
                this.Check = "";
            }

            public string Account { get; set; }
            public string Check { get; set; }
        }
    }
}
