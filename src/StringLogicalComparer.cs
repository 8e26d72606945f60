/*
 * Null sorts before empty, empty before any text, and text starting with a letter or digit after
 * text that does not. Compare then walks both strings in step, comparing letters
 * case-insensitively and other characters by code, and hands each pair of digit runs to
 * CompareNum, which uses ScanNumEnd to find each run's end and first nonzero digit.
 */
using System.Collections.Generic;
using System;

/// <summary>
/// compares strings in natural order, numbers inside the strings are compared by value.
/// </summary>
public class StringLogicalComparer : IComparer<string>
{
    public int Compare(string s1, string s2)
    {
        if (s1 == null && s2 == null)
        {
            return 0;
        }
        else if (s1 == null)
        {
            return -1;
        }
        else if (s2 == null)
        {
            return 1;
        }

        if (s1.Equals(String.Empty) && s2.Equals(String.Empty))
        {
            return 0;
        }
        else if (s1.Equals(String.Empty))
        {
            return -1;
        }
        else if (s2.Equals(String.Empty))
        {
            return 1;
        }

        bool letterOrDigit1 = Char.IsLetterOrDigit(s1, 0);
        bool letterOrDigit2 = Char.IsLetterOrDigit(s2, 0);

        if (letterOrDigit1 && !letterOrDigit2)
        {
            return 1;
        }
        else if (!letterOrDigit1 && letterOrDigit2)
        {
            return -1;
        }

        int i1 = 0, i2 = 0;

        for ( ; ; )
        {
            int result;

            bool digitChar1 = Char.IsDigit(s1, i1);
            bool digitChar2 = Char.IsDigit(s2, i2);

            if (!digitChar1 && !digitChar2)
            {
                bool isAlpha1 = Char.IsLetter(s1, i1);
                bool isAlpha2 = Char.IsLetter(s2, i2);

                // Between a letter and a non-letter the non-letter sorts first, e.g. "-" before
                // "a".
                if ((isAlpha1 && isAlpha2) || (!isAlpha1 && !isAlpha2))
                {
                    // Letters equal apart from case compare equal, so "ABC" and "abc" give 0.
                    if (isAlpha1 && isAlpha2)
                    {
                        // nomalize for case compare

                        result = Char.ToLower(s1[i1]).CompareTo(Char.ToLower(s2[i2]));
                    }
                    else
                    {
                        result = s1[i1].CompareTo(s2[i2]);
                    }

                    if (result != 0)
                    {
                        return result;
                    }

                }
                else if (!isAlpha1 && isAlpha2)
                {
                    return -1;
                }
                else if (isAlpha1 && !isAlpha2)
                {
                    return 1;
                }
            }
            else if (digitChar1 && digitChar2)
            {
                result = CompareNum(s1, ref i1, s2, ref i2);

                if (result != 0)
                {
                    return result;
                }
            }
            else if (digitChar1)
            {
                return -1;
            }
            else if (digitChar2)
            {
                return 1;
            }

            // After CompareNum both indexes point at the last digit of their runs, so these
            // increments move past the numbers.
            i1++;
            i2++;

            // The string that runs out first sorts first, e.g. "ab" before "abc".
            if ((i1 >= s1.Length) && (i2 >= s2.Length))
            {
                return 0;
            }
            else if (i1 >= s1.Length)
            {
                return -1;
            }
            else if (i2 >= s2.Length)
            {
                return 1;
            }
        }

    }

    static int CompareNum(string s1, ref int i1, string s2, ref int i2)
    {
        int nzStart1 = i1, nzStart2 = i2;             // nz1, nz2  
        int end1 = i1, end2 = i2;                     // end1, end2

        ScanNumEnd(s1, i1, ref end1, ref nzStart1);
        ScanNumEnd(s2, i2, ref end2, ref nzStart2);

        int start1 = i1; i1 = end1 - 1;
        int start2 = i2; i2 = end2 - 1;

        // Significant length, leading zeros excluded, decides first, so "9" sorts before "10";
        // equal lengths are then compared digit by digit.
        int nzLength1 = end1 - nzStart1;
        int nzLength2 = end2 - nzStart2;

        if (nzLength1 < nzLength2)
            return -1;
        else if (nzLength1 > nzLength2)
            return 1;

        for (int j1 = nzStart1, j2 = nzStart2; j1 <= i1; j1++, j2++)
        {
            int result = s1[j1].CompareTo(s2[j2]);
            if (result != 0)
                return result;
        }

        // With equal values the run with more leading zeros sorts first, e.g. "007" before "7".
        int length1 = end1 - start1;
        int length2 = end2 - start2;

        if (length1 == length2)
        {
            return 0;
        }

        if (length1 > length2)
        {
            return -1;
        }
        else
        {
            return 1;
        }
    }

    static void ScanNumEnd(string s, int start, ref int end, ref int nzStart)
    {
        nzStart = start;
        end = start;

        bool countZeros = true;

        // nzStart advances only over leading zeros, and the loop stops at the string's end; an
        // all-zero run such as "000" ends with nzStart equal to end, a significant length of 0.
        while (Char.IsDigit(s, end))
        {
            if (countZeros && s[end].Equals('0'))
            {
                nzStart++;
            }
            else
            {
                countZeros = false;
            }

            end++;

            if (end >= s.Length)
            {
                break;
            }
        }
    }

}
