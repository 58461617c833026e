/*
 * Supplies a natural-order string comparer that compares text character by character, letters
 * without regard to case, while each run of digits is compared as a number, so "item9" sorts
 * before "item10". The public Compare overloads hand strings to the nested static comparer. Its
 * main loop calls CompareNum on digit runs, and CompareNum uses ScanNumEnd to find each run's end
 * and first non-zero digit, then moves the shared indices past the run. The comparer keeps no
 * state between calls.
 */
using System;
using System.Collections.Generic;

namespace CommonLibrary.Utils
{
    public class ExtensionUtils
    {
        public class StringAsNumericComparer : IComparer<string>
        {
            class StringLogicalComparer
            {
                public static int Compare(string s1, string s2)
                {
                    // Nulls sort before everything and empty strings before any non-empty one; two
                    // nulls or two empties are equal.
                    if (s1 == null && s2 == null) return 0;
                    if (s1 == null) return -1;
                    if (s2 == null) return 1;
                    if (s1.Equals(string.Empty) && s2.Equals(string.Empty)) return 0;
                    if (s1.Equals(string.Empty)) return -1;
                    if (s2.Equals(string.Empty)) return 1;

                    // A string opening with a letter or digit sorts after one opening with a
                    // symbol or space, before any character-by-character work.
                    bool b1 = char.IsLetterOrDigit(s1, 0);
                    bool b2 = char.IsLetterOrDigit(s2, 0);
                    if (b1 && !b2) return 1;
                    if (!b1 && b2) return -1;

                    int i1 = 0, i2 = 0;
                    int res = 0;

                    do
                    {
                        bool isDigit1 = char.IsDigit(s1, i1);
                        bool isDigit2 = char.IsDigit(s2, i2);
                        // For two non-digits, letters compare case-insensitively, other characters
                        // compare by ordinal value, and a non-letter sorts before a letter.
                        if (!isDigit1 && !isDigit2)
                        {
                            bool isLetter1 = char.IsLetter(s1, i1);
                            bool isLetter2 = char.IsLetter(s2, i2);
                            if (isLetter1 && isLetter2 || !isLetter1 && !isLetter2)
                            {
                                if (isLetter1 && isLetter2)
                                {
                                    res = char.ToLower(s1[i1]).CompareTo(char.ToLower(s2[i2]));
                                }
                                else
                                {
                                    res = s1[i1].CompareTo(s2[i2]);
                                }

                                if (res != 0)
                                {
                                    return res;
                                }
                            }
                            else if (!isLetter1 && isLetter2)
                            {
                                return -1;
                            }
                            else if (isLetter1 && !isLetter2)
                            {
                                return 1;
                            }
                        }
                        else if (isDigit1 && isDigit2)
                        {
                            // CompareNum advances i1 and i2 to the last digit of each run, so the
                            // increments below step past the whole number.
                            res = CompareNum(s1, ref i1, s2, ref i2);
                            if (res != 0)
                                return res;
                        }
                        else if (isDigit1)
                        {
                            // When only one side has a digit at this position, the digit side
                            // sorts first.
                            return -1;
                        }
                        else if (isDigit2)
                        {
                            return 1;
                        }

                        i1++;
                        i2++;

                        // If both strings ended together with no difference found, they are equal.
                        // If only s1 ran out, it is a prefix and sorts first. If the loop ends
                        // because s2 ran out, s1 is longer and sorts after.
                        if (i1 >= s1.Length && i2 >= s2.Length)
                        {
                            return 0;
                        }

                        if (i1 >= s1.Length)
                        {
                            return -1;
                        }
                    } while (i2 < s2.Length);

                    return 1;
                }

                private static int CompareNum(string s1, ref int i1, string s2, ref int i2)
                {
                    int nzStart1 = i1, nzStart2 = i2; // nz = non zero
                    int end1 = i1, end2 = i2;

                    ScanNumEnd(s1, i1, ref end1, ref nzStart1);
                    ScanNumEnd(s2, i2, ref end2, ref nzStart2);
                    int start1 = i1; i1 = end1 - 1;
                    int start2 = i2; i2 = end2 - 1;

                    var nzLength1 = end1 - nzStart1;
                    var nzLength2 = end2 - nzStart2;

                    // Numbers with more significant digits are larger; for example, "10" against
                    // "9" gives significant lengths 2 and 1, returning 1.
                    if (nzLength1 < nzLength2)
                        return -1;
                    if (nzLength1 > nzLength2)
                        return 1;

                    int result;
                    // With equal significant length, compare digit by digit from the first
                    // non-zero digit through the run's last digit.
                    for (int i = nzStart1, j = nzStart2; i <= i1; i++, j++)
                    {
                        result = s1[i].CompareTo(s2[j]);
                        if (result != 0)
                            return result;
                    }

                    // compare, taking into account leading zeros
                    var length1 = end1 - start1;
                    var length2 = end2 - start2;
                    // When the values are the same, the run with more leading zeros sorts first,
                    // so "007" (length 3) precedes "7" (length 1).
                    if (length1 == length2)
                        return 0;
                    if (length1 > length2)
                        return -1;

                    return 1;
                }

                private static void ScanNumEnd(string s, int start, ref int end, ref int nzStart)
                {
                    // nzStart steps over leading zeros; for an all-zero run such as "000" it
                    // reaches end, giving a significant length of 0.
                    nzStart = start;
                    end = start;
                    bool countZeros = true;
                    while (char.IsDigit(s, end))
                    {
                        if (countZeros)
                        {
                            if (s[end].Equals('0'))
                            {
                                nzStart++;
                            }
                            else
                            {
                                countZeros = false;
                            }
                        }
                        end++;
                        // Stopping at the string's end keeps the next char.IsDigit call from
                        // indexing past the last character.
                        if (end >= s.Length)
                        {
                            break;
                        }
                    }
                }
            }

            public StringAsNumericComparer()
            {
            }

            public int Compare(object x, object y)
            {
                // Only two strings are compared; any other pair returns -1.
                if (x is string s1 && y is string s2)
                {
                    return StringLogicalComparer.Compare(s1, s2);
                }

                return -1;
            }

            public int Compare(string x, string y)
            {
                return StringLogicalComparer.Compare(x, y);
            }
        }
    }
}
