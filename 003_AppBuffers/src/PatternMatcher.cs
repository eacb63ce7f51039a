/*
 * Finds where a pattern fills a whole delimited field of the text, comparing case-insensitively,
 * and returns the start offsets of those fields. The delimiters come from the text itself: the
 * characters at positions 3, 4, 5 and 7 split fields. A delimiter directly after the character at
 * position 6 does not count. Match walks the text once through a three-state machine, so the text
 * needs at least eight characters before any lookup succeeds.
 */
using System;
using System.Windows.Forms;

namespace App.Buffers
{
    internal class PatternMatcher
    {
        private char[] text;
        private PatternMatcher.MatchState state;

        internal PatternMatcher(char[] text)
        {
            this.text = text;
            state = PatternMatcher.MatchState.Scanning;
        }

        public OffsetList Match(char[] pattern)
        {
            OffsetList result = new OffsetList();
            int length = text.Length;
            int nextIdx = -1;
            int target = 0;
            char preChar = '\0';
            for (int i = 0; i < length; i++)
            {
                char ch = text[i];
                switch (state)
                {
                    case PatternMatcher.MatchState.Scanning:
                        // An unescaped delimiter opens a candidate field that starts at the next
                        // character.
                        if (ch == text[3] || ch == text[4] || ch == text[5] || ch == text[7])
                        {
                            if (preChar != text[6])
                            {
                                state = PatternMatcher.MatchState.Matching;
                                nextIdx = i + 1;
                                target = 0;
                            }
                        }
                        break;
                    case PatternMatcher.MatchState.Matching:
                        if (Char.ToUpperInvariant(ch) == Char.ToUpperInvariant(pattern[target]))
                        {//match
                            target++;
                            if (target == pattern.Length)
                            {//name matched
                                // A match ending at the last character has no terminator to wait
                                // for, so it is recorded at once.
                                if (i == length - 1)
                                {
                                    result.Add(nextIdx);
                                }
                                else
                                {
                                    state = PatternMatcher.MatchState.Matched;
                                }
                            }
                        }
                        else // not match
                        {
                            // A mismatching delimiter restarts the match at the following field
                            // instead of dropping back to scanning.
                            if (ch == text[3] || ch == text[4] || ch == text[5] || ch == text[7])
                            {
                                if (preChar != text[6])
                                {
                                    nextIdx = i + 1;
                                    target = 0;
                                    break;
                                }
                            }
                            state = PatternMatcher.MatchState.Scanning;
                        }
                        break;
                    case PatternMatcher.MatchState.Matched:
                        // After a full match, the next character must end the field: either an
                        // unescaped delimiter, or a carriage return no matter what precedes it,
                        // since && binds before ||. With delimiter d and pattern AB, text dabd
                        // records the offset just after the first d. Text dabc returns to
                        // scanning, so a prefix match is rejected.
                        if ((ch == text[3] || ch == text[4] || ch == text[5] || ch == text[7]) && preChar != text[6]
                            || ch == '\r')
                        {
                            result.Add(nextIdx);
                            // The closing delimiter also opens the next field, so matching resumes
                            // there.
                            state = PatternMatcher.MatchState.Matching;
                            nextIdx = i + 1;
                            target = 0;
                        }
                        else
                        {
                            state = PatternMatcher.MatchState.Scanning;
                        }
                        break;

                }
                preChar = ch;
            }
            return result;
        }

        public enum
        MatchState
        {
            Scanning,
            Matching,
            Matched
        }
    }
}
