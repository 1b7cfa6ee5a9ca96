/*
 * Matches text against a wildcard pattern character by character: '*' matches any run of
 * characters, including none; '?' matches exactly one character; '<...>' matches one character
 * from a set of literals and ranges; any other character matches only itself. A '*' is handled by
 * recursing on the rest of the pattern against each remaining suffix of text.
 */
namespace nsoftware.core
{
#pragma warning disable 1591, 0169, 0219, 0618, 0168

    class ipz72c31a9
    {
        internal static char dd = '^';

        /// <summary>
        /// Opens and closes a character set in patterns.
        /// </summary>
        internal static char b = '<';

        internal static char c = '>';

        /// <summary>
        /// Returns true only when text and pattern run out together. Example: "a*c" against "abbc"
        /// matches 'a', then tries "c" against "bbc", "bc" and "c", and succeeds on the last. A '*'
        /// at the end of the pattern matches whatever text is left at once.
        /// </summary>
        internal static bool a(nsoftware.core.j2cs.ipz72c31a text, nsoftware.core.j2cs.ipz72c31a pattern)
        {

            char rangeEnd;

            int patternIndex = 0, textIndex = 0;
            for (; ; )
            {
                if (pattern.b() == patternIndex)
                {
                    return (text.b() == textIndex ? true : false);
                }
                
                // Running out of text fails on any pattern character except '*', so '?' and a set
                // each need one character.
                if (text.b() == textIndex && pattern.b(patternIndex) != '*')
                {
                    return false;
                }
                
                if (pattern.b(patternIndex) == '*')
                {
                    patternIndex++;
                    if (pattern.b() == patternIndex)
                    {
                        return true;
                    }
                    
                    for (; ; )
                    {
                        if (a(nsoftware.core.j2cs.ipz72c31a.a(text.a(textIndex)), nsoftware.core.j2cs.ipz72c31a.a(pattern.a(patternIndex))))
                        {
                            return true;
                        }
                        
                        if (text.b() == textIndex)
                        {
                            return false;
                        }
                        
                        textIndex++;
                    }

                }
                else if (pattern.b(patternIndex) == '?')
                {
                    patternIndex++;
                    textIndex++;
                }
                else if (pattern.b(patternIndex) == b)
                {
                    // Walks the set until a member matches; reaching '>' or the end of the pattern
                    // first means no match. "x-y" is a range whose ends may come in either order,
                    // so "<z-a>" matches 'm' just as "<a-z>" does.
                    patternIndex++;
                    for (; ; )
                    {
                        if (pattern.b() == patternIndex || pattern.b(patternIndex) == c)
                        {
                            return false;
                        }
                        
                        if (pattern.b(patternIndex) == text.b(textIndex))
                        {
                            break;
                        }
                        
                        if (pattern.b() > patternIndex + 1 && pattern.b(patternIndex + 1) == '-')
                        {
                            if (pattern.b() <= patternIndex + 2)
                            {
                                return false;
                            }
                            
                            rangeEnd = pattern.b(patternIndex + 2);
                            if (pattern.b(patternIndex) <= text.b(textIndex) && rangeEnd >= text.b(textIndex))
                            {
                                break;
                            }
                            
                            if (pattern.b(patternIndex) >= text.b(textIndex) && rangeEnd <= text.b(textIndex))
                            {
                                break;
                            }
                            
                            patternIndex += 2;
                        }
                        
                        patternIndex++;


                    }
                    
                    // After a match, skips ahead to the closing '>'; if there is none,
                    // patternIndex ends at the pattern length, so the next pass only checks
                    // whether the text is used up.
                    for (; pattern.b() == patternIndex || pattern.b(patternIndex) != c; patternIndex++)
                    {
                        if (pattern.b() == patternIndex)
                        {
                            patternIndex--;
                            break;

                        }
                        
                    }
                    
                    patternIndex++;
                    textIndex++;
                }
                else
                {
                    if (pattern.b(patternIndex) != text.b(textIndex))
                    {
                        return false;
                    }
                    
                    patternIndex++;
                    textIndex++;
                }
                
            }
            
        }
    }

#pragma warning restore 1591, 0169, 0219, 0618, 0168

}
