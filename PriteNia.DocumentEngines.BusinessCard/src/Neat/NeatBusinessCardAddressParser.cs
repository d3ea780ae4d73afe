/*
 * Finds a United States or Canadian postal address in business card text and splits it into street
 * lines, city, state or province, postal code and country. Parse first breaks the line after a PO
 * box number. InternalParse then tries fifteen long address patterns in order, trims each hit of
 * lines with company or title words and of anything from a phone or license keyword on, cleans it,
 * and hands it to DissectAddress, which peels country, postal code, state, city and street off the
 * end in that order. Each candidate is scored by addressScore and the best one is kept; when no
 * long pattern yields any part, short city-and-state patterns are tried instead. The winning
 * parts, the raw matched text and the line above the address live in instance fields, so the
 * address header and Whiteout read whatever the last Parse call left there.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

using PriteNia.DocumentEngines;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    /// <summary>
    /// Locates a postal address in business card text and splits it into its parts.
    /// </summary>
    public class NeatBusinessCardAddressParser
     : BusinessCardAddressParserBase<INeatBusinessCardAddressField>
     , INeatBusinessCardAddressParser
    {
        #region Constants
        // Summary:
        //     Contains variable length constants for parsing the Address
        //     information.
        #region 5 bits - constants for address
            private readonly string[] asAddressPatterns = new string[] 
            { 
                // for USA : 5 digit zip code(or), 9 digit zip code
                sAddressPat0_USA,
                // for Canada : Postal codes are written in the format A1A-1A1 or A1A 1A1
                sAddressPat0_CANADA, 
                // for USA : 5 digit zip code(or), 9 digit zip code
                sAddressPat1_USA, 
                // for Canada : Postal codes are written in the format A1A-1A1 or A1A 1A1
                sAddressPat1_CANADA, 
                // for USA : 5 digit zip code(or), 9 digit zip code
                sAddressPat10_USA, 
                // for Canada : Postal codes are written in the format A1A-1A1 or A1A 1A1
                sAddressPat10_CANADA, 
                // for USA : 5 digit zip code(or), 9 digit zip code
                sAddressPat11_USA, 
                // for Canada : Postal codes are written in the format A1A-1A1 or A1A 1A1
                sAddressPat11_CANADA, 
                // for USA : 5 digit zip code(or), 9 digit zip code
                sAddressPat20_USA, 
                // for Canada : Postal codes are written in the format A1A-1A1 or A1A 1A1
                sAddressPat20_CANADA, 
                // for USA : 5 digit zip code(or), 9 digit zip code
                sAddressPat21_USA, 
                // for Canada : Postal codes are written in the format A1A-1A1 or A1A 1A1
                sAddressPat21_CANADA,
                sAddressPat25,
                sAddressPat26,
                sAddressPat27
            };
            /// <summary>
            /// First of the fifteen entries of asAddressPatterns, whose position in that array is
            /// the index MatchAddressPattern receives. It matches a landmark word such as school,
            /// hospital, college, apartments, hall or tower, then up to three further lines, then a
            /// five-digit US zip with an optional dash, up to four more digits and an optional
            /// "U.S.A." suffix. Single spaces are allowed between the zip digits, so "8 0302" still
            /// matches. MatchAddressPattern runs every entry with IgnoreCase, so the upper and
            /// lower spellings here do not narrow the match.
            /// </summary>
            private const string  sAddressPat0_USA = @"(\bSCHOOL\b|\b(S|s)chool\b|\bHOSPITAL\b|\b(H|h)ospital\b|\bCOLLEGE\b|\b(C|c)ollege\b|\bESTATES\b|\b(E|e)states\b|\bCOURTS\b|\b(C|c)ourts\b|APARTMENTS|(A|a)partments|\bHOUSE\b|\b(H|h)ouse\b|MAIL\s{0,1}CODE|\b(M|m)ail\s{0,1}(C|c)ode|\bPAVILION\b|\b(P|p)avilion\b|\bHALL\b|\b(H|h)all\b|\bTOWER\b|\b(T|t)ower\b)(|.*\n)(|.*\n)(|.*\n).*(?<!(\w[3,].*(\n|).*(B|b)(o|0|o)(x|X)).*)\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}(-|)\d{0,4}(\s{0,2}\n|)(\s{0,2}(,|)\s{0,2}(U|u)(\.|)(S|s)(\.|)((A|a)(\.|)|)|)\b";
            /// <summary>
            /// Canadian twin of the entry above: the landmark word and up to three lines, then a
            /// letter-digit-letter, optional dash, digit-letter-digit postal code in which O, o, l
            /// or B are accepted in the digit places, optionally followed by a comma and one of the
            /// listed Canada spellings. Example: "K1A 0B1" and "K1A-OB1" both match.
            /// </summary>
            private const string  sAddressPat0_CANADA = @"(\bSCHOOL\b|\b(S|s)chool\b|\bHOSPITAL\b|\b(H|h)ospital\b|\bCOLLEGE\b|\b(C|c)ollege\b|\bESTATES\b|\b(E|e)states\b|\bCOURTS\b|\b(C|c)ourts\b|APARTMENTS|(A|a)partments|\bHOUSE\b|\b(H|h)ouse\b|MAIL\s{0,1}CODE|\b(M|m)ail\s{0,1}(C|c)ode|\bPAVILION\b|\b(P|p)avilion\b|\bHALL\b|\b(H|h)all\b|\bTOWER\b|\b(T|t)ower\b)(|.*\n)(|.*\n)(|.*\n).*(?<!(\w[3,].*(\n|).*(B|b)(o|0|o)(x|X)).*)[A-Z]\s{0,1}(?:\d|[OolB])\s{0,1}[A-Z]\s{0,1}(-|)\s{0,1}(?:\d|[OolB])\s{0,1}[A-Z]\s{0,1}(?:\d|[OolB])(\s{0,2}(,|)\s{0,2}(((C|c)anada|CANDADA)|))\b";

            /// <summary>
            /// Index 2, the last entry that MatchAddressPattern widens to whole lines. The leading
            /// negative lookbehind rejects the hit when a digit or a number word from one to nine
            /// occurs earlier on the same line or on the line before. Then comes a place word such
            /// as center, university, park, office (not followed by ":" or "r"), suite, plaza,
            /// station, route with a number or building, up to three more lines, and a US zip.
            /// </summary>
            private const string  sAddressPat1_USA = @"(?<!(\d|(\b(O|o)(N|n)(E|e)\b|\b(T|t)(W|w)(O|o)\b|\b(THREE|(T|t)hree)\b|\b(FOUR|(F|f)our)\b|\b(FIVE|(F|f)ive)\b|\b(SIX|(S|s)ix)\b|\b(SEVEN|(S|s)even)\b|\b(EIGHT|(E|e)ight)\b|\b(NINE|(N|n)ine)\b)).*(\n|).*)((CENTER|(C|c)enter)|\bUNIVERSITY\b|\b(U|u)niversity\b|(PARK|(P|p)ark)|\bCOURT\s{1,2}AT\b|\b(C|c)ourt\s{1,2}(A|a)t\b|(OFFICE|(O|o)ffice)(?!(:|r))|(SUITE|(S|s)uite)|(PLAZA|(P|p)laza)|(SQUARE|(S|s)quare)|\bROUTE\s\d{1,}|\b(R|r)oute\s\d{1,}|\bSTATION\b|\b(S|s)tation\b|(BUILDING|(B|b)uilding|Bldg\.))(|.*\n)(|.*\n)(|.*\n).*(?<!(\w[3,].*(\n|).*(B|b)(o|0|o)(x|X)).*)\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}(-|)\d{0,4}(\s{0,2}\n|)(\s{0,2}(,|)\s{0,2}(U|u)(\.|)(S|s)(\.|)((A|a)(\.|)|)|)\b";
            /// <summary>
            /// Canadian twin of index 2, but it sits at index 3, so MatchAddressPattern returns
            /// only the matched text instead of widening it to whole lines.
            /// </summary>
            private const string  sAddressPat1_CANADA = @"(?<!(\d|(\b(O|o)(N|n)(E|e)\b|\b(T|t)(W|w)(O|o)\b|\b(THREE|(T|t)hree)\b|\b(FOUR|(F|f)our)\b|\b(FIVE|(F|f)ive)\b|\b(SIX|(S|s)ix)\b|\b(SEVEN|(S|s)even)\b|\b(EIGHT|(E|e)ight)\b|\b(NINE|(N|n)ine)\b)).*(\n|).*)((CENTER|(C|c)enter)|\bUNIVERSITY\b|\b(U|u)niversity\b|(PARK|(P|p)ark)|\bCOURT\s{1,2}AT\b|\b(C|c)ourt\s{1,2}(A|a)t\b|(OFFICE|(O|o)ffice)(?!(:|r))|(SUITE|(S|s)uite)|(PLAZA|(P|p)laza)|(SQUARE|(S|s)quare)|\bROUTE\s\d{1,}|\b(R|r)oute\s\d{1,}|\bSTATION\b|\b(S|s)tation\b|(BUILDING|(B|b)uilding|Bldg\.))(|.*\n)(|.*\n)(|.*\n).*(?<!(\w[3,].*(\n|).*(B|b)(o|0|o)(x|X)).*)[A-Z]\s{0,1}(?:\d|[OolB])\s{0,1}[A-Z]\s{0,1}(-|)\s{0,1}(?:\d|[OolB])\s{0,1}[A-Z]\s{0,1}(?:\d|[OolB])(\s{0,2}(,|)\s{0,2}(((C|c)anada|CANDADA)|))\b";

            /// <summary>
            /// Index 4 starts at a PO, campus or plain box number, an "M S" mail stop with three
            /// digits, "RR #", a house number of three to six digits not after "$", "SINCE" or a
            /// word character, or a number word up to twenty. Exactly three line breaks must then
            /// follow before the zip line, unlike the optional lines of indexes 0 to 3. Example:
            /// "1200 Main St\r\nFloor 2\r\nSuite 5\r\nBoulder CO 80302" spans all four lines.
            /// </summary>
            private const string  sAddressPat10_USA = @"(((((P|p)(\.|)\s{0,2}(O|o|0)(\.|)\s{0,2})|((CAMPUS|(C|c)ampus)\s{0,2})|)(B|b)(O|o)(X|x)\s{0,5}(\#|)\d{1,6})|M(\.|)\s{0,1}S(\.|)\s{0,2}\d{3}|RR\s{0,2}\#|((?<!\$\s{0,2})(?<!SINCE\s{0,3})(?<!\w)[1-9]\d{2,5})|(\b(O|o)(N|n)(E|e)\b|\b(T|t)(W|w)(O|o)\b|\b(THREE|(T|t)hree)\b|\b(FOUR|(F|f)our)\b|\b(FIVE|(F|f)ive)\b|\b(SIX|(S|s)ix)\b|\b(SEVEN|(S|s)even)\b|\b(EIGHT|(E|e)ight)\b|\b(NINE|(N|n)ine)\b|\b(TEN|ELEVEN|TWELVE|THIRTEEN|FOURTEEN|FIFTEEN|SIXTEEN|SEVENTEEN|EIGHTEEN|NINETEEN|TWENTY)\b))(.*\n)(.*\n)(.*\n).*\s{0,2}(|,)(?<!(\w[3,].*(\n|).*(B|b)(O|o)(X|x)).*)\s{0,2}\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}(-|)\d{0,4}(\s{0,2}\n|)(\s{0,2}(,|)\s{0,2}(U|u)(\.|)(S|s)(\.|)((A|a)(\.|)|)|)\b";
            /// <summary>
            /// Canadian form of index 4; its number words stop at nine, and it still needs the
            /// three line breaks before the postal code.
            /// </summary>
            private const string  sAddressPat10_CANADA = @"(((((P|p)(\.|)\s{0,2}(O|o|0)(\.|)\s{0,2})|((CAMPUS|(C|c)ampus)\s{0,2})|)(B|b)(O|o)(X|x)\s{0,5}(\#|)\d{1,6})|M(\.|)\s{0,1}S(\.|)\s{0,2}\d{3}|RR\s{0,2}\#|((?<!\$\s{0,2})(?<!SINCE\s{0,3})(?<!\w)[1-9]\d{2,5})|(\b(O|o)(N|n)(E|e)\b|\b(T|t)(W|w)(O|o)\b|\b(THREE|(T|t)hree)\b|\b(FOUR|(F|f)our)\b|\b(FIVE|(F|f)ive)\b|\b(SIX|(S|s)ix)\b|\b(SEVEN|(S|s)even)\b|\b(EIGHT|(E|e)ight)\b|\b(NINE|(N|n)ine)\b))(.*\n)(.*\n)(.*\n).*\s{0,2}(|,)(?<!(\w[3,].*(\n|).*(B|b)(O|o)(X|x)).*)[A-Z]\s{0,1}(?:\d|[OolB])\s{0,1}[A-Z]\s{0,1}(-|)\s{0,1}(?:\d|[OolB])\s{0,1}[A-Z]\s{0,1}(?:\d|[OolB])(\s{0,2}(,|)\s{0,2}(((C|c)anada|CANDADA)|))\b";

            /// <summary>
            /// Index 6 has the same start and three required line breaks as index 4, but two
            /// letters must sit right before the zip, with an optional comma; since case is
            /// ignored, any two letters satisfy this, not just state codes.
            /// </summary>
            private const string  sAddressPat11_USA = @"(((((P|p)(\.|)\s{0,2}(O|o|0)(\.|)\s{0,2})|((CAMPUS|(C|c)ampus)\s{0,2})|)(B|b)(O|o)(X|x)\s{0,5}(\#|)\d{1,6})|M(\.|)\s{0,1}S(\.|)\s{0,2}\d{3}|RR\s{0,2}\#|((?<!\$\s{0,2})(?<!SINCE\s{0,3})(?<!\w)[1-9]\d{2,5})|(\b(O|o)(N|n)(E|e)\b|\b(T|t)(W|w)(O|o)\b|\b(THREE|(T|t)hree)\b|\b(FOUR|(F|f)our)\b|\b(FIVE|(F|f)ive)\b|\b(SIX|(S|s)ix)\b|\b(SEVEN|(S|s)even)\b|\b(EIGHT|(E|e)ight)\b|\b(NINE|(N|n)ine)\b|\b(TEN|ELEVEN|TWELVE|THIRTEEN|FOURTEEN|FIFTEEN|SIXTEEN|SEVENTEEN|EIGHTEEN|NINETEEN|TWENTY)\b))(.*\n)(.*\n)(.*\n).*[A-Z][A-Z]\s{0,2}(|,)(?<!(\w[3,].*(\n|).*(B|b)(O|o)(X|x)).*)\s{0,2}\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}(-|)\d{0,4}(\s{0,2}\n|)(\s{0,2}(,|)\s{0,2}(U|u)(\.|)(S|s)(\.|)((A|a)(\.|)|)|)\b";
            /// <summary>
            /// Canadian form of index 6: two letters, then the letter-digit postal code.
            /// </summary>
            private const string  sAddressPat11_CANADA = @"(((((P|p)(\.|)\s{0,2}(O|o|0)(\.|)\s{0,2})|((CAMPUS|(C|c)ampus)\s{0,2})|)(B|b)(O|o)(X|x)\s{0,5}(\#|)\d{1,6})|M(\.|)\s{0,1}S(\.|)\s{0,2}\d{3}|RR\s{0,2}\#|((?<!\$\s{0,2})(?<!SINCE\s{0,3})(?<!\w)[1-9]\d{2,5})|(\b(O|o)(N|n)(E|e)\b|\b(T|t)(W|w)(O|o)\b|\b(THREE|(T|t)hree)\b|\b(FOUR|(F|f)our)\b|\b(FIVE|(F|f)ive)\b|\b(SIX|(S|s)ix)\b|\b(SEVEN|(S|s)even)\b|\b(EIGHT|(E|e)ight)\b|\b(NINE|(N|n)ine)\b|\b(TEN|ELEVEN|TWELVE|THIRTEEN|FOURTEEN|FIFTEEN|SIXTEEN|SEVENTEEN|EIGHTEEN|NINETEEN|TWENTY)\b))(.*\n)(.*\n)(.*\n).*[A-Z][A-Z]\s{0,2}(|,)(?<!(\w[3,].*(\n|).*(B|b)(O|o)(X|x)).*)[A-Z]\s{0,1}(?:\d|[OolB])\s{0,1}[A-Z]\s{0,1}(-|)\s{0,1}(?:\d|[OolB])\s{0,1}[A-Z]\s{0,1}(?:\d|[OolB])(\s{0,2}(,|)\s{0,2}(((C|c)anada|CANDADA)|))\b";

            /// <summary>
            /// Index 8 drops the case alternatives and relies on IgnoreCase. It also accepts UNIT,
            /// and "P O" without BOX, before a number; house numbers made only of the digits 1 to
            /// 9; at most two extra lines; and a further group of up to four digits after the zip.
            /// </summary>
            private const string  sAddressPat20_USA = @"((((((P\.?\s{0,2}[O0]\.?\s{0,2})|UNIT|(CAMPUS\s{0,2}))?BOX)|(((P\.?\s{0,2}[O0]\.?\s{0,2})|UNIT|(CAMPUS\s{0,2}))(BOX)?))\s{0,5}(\#|)\d{1,6})|M(\.|)\s{0,1}S(\.|)\s{0,2}\d{3}|RR\s{0,2}\#|((?<!\$\s{0,2})(?<!SINCE\s{0,3})(?<!\w)[1-9]{1,5})|(\b(ONE|TWO|THREE|FOUR|FIVE|SIX|SEVEN|EIGHT|NINE|TEN|ELEVEN|TWELVE|THIRTEEN|FOURTEEN|FIFTEEN|SIXTEEN|SEVENTEEN|EIGHTEEN|NINETEEN|TWENTY)\b))(.*\n){0,2}.*\s{0,2}(|,)\s{0,2}\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}(-|)\d{0,4}\s{0,2}\d{0,4}(\s{0,2}\n|)(\s{0,2}(,|)\s{0,2}U(\.|)S(\.|)(A(\.|)|)|)\b";
            /// <summary>
            /// Index 9 adds an "Address Locator" line as a possible start and allows up to two
            /// optional lines before the Canadian postal code.
            /// </summary>
            private const string  sAddressPat20_CANADA= @"(((([Pp]\.?\s{0,2}[Oo0]\.?\s{0,2})|UNIT|[Uu]nit|((CAMPUS|(C|c)ampus)\s{0,2})|)(B|b)(O|o)(X|x)\s{0,5}(\#|)\d{1,6})|M(\.|)\s{0,1}S(\.|)\s{0,2}\d{3}|RR\s{0,2}\#|Address\sLocator.*|((?<!\$\s{0,2})(?<!SINCE\s{0,3})(?<!\w)[1-9]{1,5})|(\b(O|o)(N|n)(E|e)\b|\b(T|t)(W|w)(O|o)\b|\b(THREE|(T|t)hree)\b|\b(FOUR|(F|f)our)\b|\b(FIVE|(F|f)ive)\b|\b(SIX|(S|s)ix)\b|\b(SEVEN|(S|s)even)\b|\b(EIGHT|(E|e)ight)\b|\b(NINE|(N|n)ine)\b|\b(TEN|ELEVEN|TWELVE|THIRTEEN|FOURTEEN|FIFTEEN|SIXTEEN|SEVENTEEN|EIGHTEEN|NINETEEN|TWENTY)\b))(|.*\n)(|.*\n).*\s{0,2}(|,)[A-Z]\s{0,1}(?:\d|[OolB])\s{0,1}[A-Z]\s{0,1}(-|)\s{0,1}(?:\d|[OolB])\s{0,1}[A-Z]\s{0,1}(?:\d|[OolB])(\s{0,2}(,|)\s{0,2}(((C|c)anada|CANDADA)|))\b";

            /// <summary>
            /// Index 10 is index 6 with the three required line breaks relaxed to at most two
            /// optional ones before the two letters and the zip.
            /// </summary>
            private const string  sAddressPat21_USA = @"(((((P|p)(\.|)\s{0,2}(O|o|0)(\.|)\s{0,2})|((CAMPUS|(C|c)ampus)\s{0,2})|)(B|b)(O|o)(X|x)\s{0,5}(\#|)\d{1,6})|M(\.|)\s{0,1}S(\.|)\s{0,2}\d{3}|RR\s{0,2}\#|((?<!\$\s{0,2})(?<!SINCE\s{0,3})(?<!\w)[1-9]{1,5})|(\b(O|o)(N|n)(E|e)\b|\b(T|t)(W|w)(O|o)\b|\b(THREE|(T|t)hree)\b|\b(FOUR|(F|f)our)\b|\b(FIVE|(F|f)ive)\b|\b(SIX|(S|s)ix)\b|\b(SEVEN|(S|s)even)\b|\b(EIGHT|(E|e)ight)\b|\b(NINE|(N|n)ine)\b|\b(TEN|ELEVEN|TWELVE|THIRTEEN|FOURTEEN|FIFTEEN|SIXTEEN|SEVENTEEN|EIGHTEEN|NINETEEN|TWENTY)\b))(|.*\n)(|.*\n).*[A-Z][A-Z]\s{0,2}(|,)(?<!(\w[3,].*(\n|).*(B|b)(O|o)(X|x)).*)\s{0,2}\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}(-|)\d{0,4}(\s{0,2}\n|)(\s{0,2}(,|)\s{0,2}(U|u)(\.|)(S|s)(\.|)((A|a)(\.|)|)|)\b";
            /// <summary>
            /// Index 11, the Canadian counterpart of index 10.
            /// </summary>
            private const string  sAddressPat21_CANADA = @"(((((P|p)(\.|)\s{0,2}(O|o|0)(\.|)\s{0,2})|((CAMPUS|(C|c)ampus)\s{0,2})|)(B|b)(O|o)(X|x)\s{0,5}(\#|)\d{1,6})|M(\.|)\s{0,1}S(\.|)\s{0,2}\d{3}|RR\s{0,2}\#|((?<!\$\s{0,2})(?<!SINCE\s{0,3})(?<!\w)[1-9]{1,5})|(\b(O|o)(N|n)(E|e)\b|\b(T|t)(W|w)(O|o)\b|\b(THREE|(T|t)hree)\b|\b(FOUR|(F|f)our)\b|\b(FIVE|(F|f)ive)\b|\b(SIX|(S|s)ix)\b|\b(SEVEN|(S|s)even)\b|\b(EIGHT|(E|e)ight)\b|\b(NINE|(N|n)ine)\b|\b(TEN|ELEVEN|TWELVE|THIRTEEN|FOURTEEN|FIFTEEN|SIXTEEN|SEVENTEEN|EIGHTEEN|NINETEEN|TWENTY)\b))(|.*\n)(|.*\n).*[A-Z][A-Z]\s{0,2}(|,)(?<!(\w[3,].*(\n|).*(B|b)(O|o)(X|x)).*)[A-Z]\s{0,1}(?:\d|[OolB])\s{0,1}[A-Z]\s{0,1}(-|)\s{0,1}(?:\d|[OolB])\s{0,1}[A-Z]\s{0,1}(?:\d|[OolB])(\s{0,2}(,|)\s{0,2}(((C|c)anada|CANDADA)|))\b";

            /// <summary>
            /// Index 12: an address start, up to two lines, then one of the two-letter US state or
            /// territory codes (some with optional dots) and a zip of zero to five digits. The
            /// match may therefore end at the state code when no zip follows.
            /// </summary>
            private const string  sAddressPat25 = @"(((((P|p)(\.|)\s{0,2}(O|o|0)(\.|)\s{0,2}\s{0,5})|((CAMPUS|(C|c)ampus)\s{0,2})|)(B|b)(O|o)(X|x)\s{0,5}(\#|)\d{1,6})|M(\.|)\s{0,1}S(\.|)\s{0,2}\d{3}|RR\s{0,2}\#|((?<!\$\s{0,2})(?<!SINCE\s{0,3})(?<!\w)[1-9]{1,5})|(\b(O|o)(N|n)(E|e)\b|\b(T|t)(W|w)(O|o)\b|\b(THREE|(T|t)hree)\b|\b(FOUR|(F|f)our)\b|\b(FIVE|(F|f)ive)\b|\b(SIX|(S|s)ix)\b|\b(SEVEN|(S|s)even)\b|\b(EIGHT|(E|e)ight)\b|\b(NINE|(N|n)ine)\b))(|.*\n)(|.*\n).*(\bAL\b|\bAK\b|\bA(\.|)S(\.|)\b|\bAZ\b|\bAR\b|\bCA\b|\bCO\b|\bCT\b|\bDE\b|\bD(\.|)C(\.|)\b|\bF(\.|)M(\.|)\b|\bFL\b|\bGA\b|\bGU\b|\bHI\b|\bID\b|\bIL\b|\bIN\b|\bIA\b|\bKS\b|\bKY\b|\bLA\b|\bME\b|\bM(\.|)H(\.|)\b|\bMD\b|\bMA\b|\bMI\b|\bMN\b|\bMS\b|\bMO\b|\bMT\b|\bNE\b|\bNV\b|\bN(\.|)H(\.|)\b|\bN(\.|)J(\.|)\b|\bN(\.|)M(\.|)\b|\bN(\.|)Y(\.|)\b|\bN(\.|)C(\.|)\b|\bN(\.|)D(\.|)\b|\bM(\.|)P(\.|)\b|\bOH\b|\bOK\b|\bOR\b|\bPW\b|\bPA\b|\bP(\.|)R(\.|)\b|\bR(\.|)I(\.|)\b|\bS(\.|)C(\.|)\b|\bS(\.|)D(\.|)\b|\bTN\b|\bTX\b|\bUT\b|\bVT\b|\bVI\b|\bVA\b|\bWA\b|\bW(\.|)V(\.|)\b|\bWI\b|\bWY\b)\s{0,2}(|,)(?<!(\w[3,].*(\n|).*(B|b)(O|o)(X|x)).*)\s{0,2}\d{0,5}(-|)\d{0,4}(\s{0,2}\n|)(\s{0,2}(,|)\s{0,2}(U|u)(\.|)(S|s)(\.|)((A|a)(\.|)|)|)\b";
            /// <summary>
            /// Index 13, like index 12 but ending at a full state name from the first half of the
            /// alphabet, including the shared words Carolina and Dakota.
            /// </summary>
            private const string  sAddressPat26 = @"(((((P|p)(\.|)\s{0,2}(O|o|0)(\.|)\s{0,2}\s{0,5})|((CAMPUS|(C|c)ampus)\s{0,2})|)(B|b)(O|o)(X|x)\s{0,5}(\#|)\d{1,6})|M(\.|)\s{0,1}S(\.|)\s{0,2}\d{3}|RR\s{0,2}\#|((?<!\$\s{0,2})(?<!SINCE\s{0,3})(?<!\w)[1-9]{1,5})|(\b(O|o)(N|n)(E|e)\b|\b(T|t)(W|w)(O|o)\b|\b(THREE|(T|t)hree)\b|\b(FOUR|(F|f)our)\b|\b(FIVE|(F|f)ive)\b|\b(SIX|(S|s)ix)\b|\b(SEVEN|(S|s)even)\b|\b(EIGHT|(E|e)ight)\b|\b(NINE|(N|n)ine)\b))(|.*\n)(|.*\n).*(Alabama|Alaska|American Samoa|Arizona|Arkansas|California|Carolina|Colorado|Connecticut|Dakota|Delaware|District Of Columbia|Florida|Georgia|Guam|Hawaii|Idaho|Illinois|Indiana|Iowa|Kansas|Kentucky|Louisiana|Maine|Maryland|Marshall Islands|Massachusetts|Michigan|Micronesia|Minnesota)(|,)(?<!(\w[3,].*(\n|).*(B|b)(O|o)(X|x)).*)\s{0,2}\d{0,5}(-|)\d{0,4}(\s{0,2}\n|)(\s{0,2}(,|)\s{0,2}(U|u)(\.|)(S|s)(\.|)((A|a)(\.|)|)|)\b";
            /// <summary>
            /// Index 14, the second half of the full state names, Mississippi through Wyoming,
            /// again with an optional zip.
            /// </summary>
            private const string  sAddressPat27 = @"(((((P|p)(\.|)\s{0,2}(O|o|0)(\.|)\s{0,2}\s{0,5})|((CAMPUS|(C|c)ampus)\s{0,2})|)(B|b)(O|o)(X|x)\s{0,5}(\#|)\d{1,6})|M(\.|)\s{0,1}S(\.|)\s{0,2}\d{3}|RR\s{0,2}\#|((?<!\$\s{0,2})(?<!SINCE\s{0,3})(?<!\w)[1-9]{1,5})|(\b(O|o)(N|n)(E|e)\b|\b(T|t)(W|w)(O|o)\b|\b(THREE|(T|t)hree)\b|\b(FOUR|(F|f)our)\b|\b(FIVE|(F|f)ive)\b|\b(SIX|(S|s)ix)\b|\b(SEVEN|(S|s)even)\b|\b(EIGHT|(E|e)ight)\b|\b(NINE|(N|n)ine)\b))(|.*\n)(|.*\n).*(Mississippi|Missouri|Montana|Nebraska|Nevada|New Hampshire|New Jersey|New Mexico|New York|Mariana Islands|Ohio|Oklahoma|Oregon|Palau|Pennsylvania|Puerto Rico|Rhode Island|Tennessee|Texas|Utah|Vermont|(West\s{0,2})?Virginia|Virgin Islands|Washington|Wisconsin|Wyoming)(|,)(?<!(\w[3,].*(\n|).*(B|b)(O|o)(X|x)).*)\s{0,2}\d{0,5}(-|)\d{0,4}(\s{0,2}\n|)(\s{0,2}(,|)\s{0,2}(U|u)(\.|)(S|s)(\.|)((A|a)(\.|)|)|)\b";

            #endregion
            #region 3 bits - constants for state
            /// <summary>
            /// US state and territory codes as separate words, some allowing dots, so "N.Y." and
            /// "NY" both hit. addressScore uses it for its bonus point. DissectAddress uses it to
            /// find the state, to refuse a country tail that is really a state, and to infer
            /// "U.S.A." as the country.
            /// </summary>
            private const string  sStateAddress0_USA = @"(?:\bAL\b|\bAK\b|\bA(\.|)S(\.|)\b|\bAZ\b|\bAR\b|\bCA\b|\bCO\b|\bCT\b|\bDE\b|\bD(\.|)C(\.|)\b|\bF(\.|)M(\.|)\b|\bFL\b|\bGA\b|\bGU\b|\bHI\b|\bID\b|\bIL\b|\bIN\b|\bIA\b|\bKS\b|\bKY\b|\bLA\b|\bME\b|\bM(\.|)H(\.|)\b|\bMD\b|\bMA\b|\bMI\b|\bMN\b|\bMS\b|\bMO\b|\bMT\b|\bNE\b|\bNV\b|\bN(\.|)H(\.|)\b|\bN(\.|)J(\.|)\b|\bN(\.|)M(\.|)\b|\bN(\.|)Y(\.|)\b|\bN(\.|)C(\.|)\b|\bN(\.|)D(\.|)\b|\bM(\.|)P(\.|)\b|\bOH\b|\bOK\b|\bOR\b|\bPW\b|\bPA\b|\bP(\.|)R(\.|)\b|\bR(\.|)I(\.|)\b|\bS(\.|)C(\.|)\b|\bS(\.|)D(\.|)\b|\bTN\b|\bTX\b|\bUT\b|\bVT\b|\bV(\.|)I(\.|)\b|\bVA\b|\bWA\b|\bW(\.|)V(\.|)\b|\bWI\b|\bWY\b)";   // USA
            /// <summary>
            /// Canadian province and territory codes; DissectAddress matches them with IgnoreCase,
            /// while addressScore matches them case-sensitively.
            /// </summary>
            private const string  sStateAddress0_CANADA = @"(?:\bAB\b|\bBC\b|\bMB\b|\bNB\b|\bNL\b|\bNT\b|\bNS\b|\bNU\b|\bON\b|\bPE\b|\bQC\b|\bSK\b|\bYT\b)";  // Canada

            /// <summary>
            /// The same US codes with a first letter of either case and a lowercase second letter,
            /// so the case-sensitive checks in addressScore and DissectAddress still accept "Ny" or
            /// "ny".
            /// </summary>
            private const string  sStateAddress1_USA = @"(?:\b[Aa]l\b|\b[Aa]k\b|\b[Aa](?:\.|)s(?:\.|)\b|\b[Aa]z\b|\b[Aa]r\b|\b[Cc]a\b|\b[Cc]o\b|\b[Cc]t\b|\b[Dd]e\b|\b[Dd](?:\.|)c(?:\.|)\b|\b[Ff](?:\.|)m(?:\.|)\b|\b[Ff]l\b|\b[Gg]a\b|\b[Gg]u\b|\b[Hh]i\b|\b[Ii]d\b|\b[Ii]l\b|\b[Ii]n\b|\b[Ii]a\b|\b[Kk]s\b|\b[Kk]y\b|\b[Ll]a\b|\b[Mm]e\b|\b[Mm](?:\.|)h(?:\.|)\b|\b[Mm]d\b|\b[Mm]a\b|\b[Mm]i\b|\b[Mm]n\b|\b[Mm]s\b|\b[Mm]o\b|\b[Mm]t\b|\b[Nn]e\b|\b[Nn]v\b|\b[Nn](?:\.|)h(?:\.|)\b|\b[Nn]\.?j\.?\b|\b[Nn]\.?m\.?\b|\b[Nn]\.?y\.?\b|\b[Nn]\.?c\.?\b|\b[Nn]\.?d\.?\b|\b[Mm]\.?p\.?\b|\b[Oo]h\b|\b[Oo]k\b|\b[Oo]r\b|\b[Pp]w\b|\b[Pp]a\b|\b[Pp]\.?r\.?\b|\b[Rr]\.?i\.?\b|\b[Ss]\.?c\.?\b|\b[Ss]\.?d\.?\b|\b[Tt]n\b|\b[Tt]x\b|\b[Uu]t\b|\b[Vv]t\b|\b[Vv]i\b|\b[Vv]a\b|\b[Ww]a\b|\b[Ww]\.?v\.?\b|\b[Ww]i\b|\b[Ww]y\b)";   // USA
            private const string  sStateAddress1_CANADA = @"(?:\b[Aa]b\b|\b[Bb]c\b|\b[Mm]b\b|\b[Nn]b\b|\b[Nn]l\b|\b[Nn]t\b|\b[Nn]s\b|\b[Nn]u\b|\b[Oo]n\b|\b[Pp]e\b|\b[Qq]c\b|\b[Ss]k\b|\b[Yy]t\b)";  // Canada

            /// <summary>
            /// Full US state names, first half; DissectAddress tries this list after the two code
            /// lists.
            /// </summary>
            private const string  sStateAddress2_USA1 = @"(?:[Aa]labama|[Aa]laska|[Aa]merican\s{0,1}[Ss]amoa|[Aa]rizona|[Aa]rkansas|[Cc]alifornia|[Cc]olorado|[Cc]onnecticut|[Dd]elaware|[Dd]istrict\s{0,1}[Oo]f\s{0,1}[Cc]olumbia|[Ff]lorida|[Gg]eorgia|[Gg]uam|[Hh]awaii|[Ii]daho|[Ii]llinois|[Ii]ndiana|[Ii]owa|[Kk]ansas|[Kk]entucky|[Ll]ouisiana|[Mm]aine|[Mm]aryland|[Mm]arshall\s{0,1}[Ii]slands|[Mm]assachusetts|[Mm]ichigan|[Mm]icronesia|[Mm]innesota)"; // USA
            /// <summary>
            /// Second half of the full US state names, with North and South Dakota and Carolina
            /// written out.
            /// </summary>
            private const string  sStateAddress2_USA2 = @"(?:[Mm]ississippi|[Mm]issouri|[Mm]ontana|[Nn]ebraska|[Nn]evada|[Nn]ew\s{0,2}[Hh]ampshire|[Nn]ew\s{0,2}[Jj]ersey|[Nn]ew\s{0,2}[Mm]exico|[Nn]ew\s{0,2}[Yy]ork|(?:[Nn]orth|[Ss]outh)\s{0,2}[Dd]akota|(?:[Nn]orth|[Ss]outh)\s{0,2}[Cc]arolina|[Mm]ariana\s{0,1}[Ii]slands|[Oo]hio|[Oo]klahoma|[Oo]regon|[Pp]alau|[Pp]ennsylvania|[Pp]uerto\s{0,2}[Rr]ico|[Rr]hode\s{0,2}[Ii]sland|[Tt]ennessee|[Tt]exas|[Uu]tah|[Vv]ermont|([Ww]est\s{0,2})?[Vv]irginia|[Vv]irgin\s{0,2}[Ii]slands|[Ww]ashington|[Ww]isconsin|[Ww]yoming)";        // USA
            /// <summary>
            /// Full Canadian province names; Québec is accepted with or without the accent.
            /// </summary>
            private const string  sStateAddress2_CANADA = @"(?:[Aa]lberta|[Bb]ritish\s{0,1}[Cc]olumbia|[Mm]anitoba|[Nn]ew\s{0,1}[Bb]runswick|[Nn]ewfoundland(?:|(?:\s{0,1}[Aa]nd\s{0,1}[L|l]abrador))|[Nn]orthwest\s{0,1}[Tt]erritories|[Nn]ova\s{0,1}[Ss]cotia|[Nn]unavut|[Oo]ntario|[Pp]rince\s{0,1}[Ee]dward\s{0,1}[Ii]sland|[Qq]u[ée]bec|[Ss]askatchewan|[Yy]ukon)";    // Canada

            #endregion
            private const string sCanadaName = @"(?:[Cc]anada|CANADA)";
            private const string sEOL = @"\s*(\r?\n|$)";
        #endregion
        #region 4 & 5 bits - constants for short address

            #region ShortAddress - for 4 bit - short address
                /// <summary>
                /// First short pattern tried by LookForShortAddress: two letters with optional
                /// dots, an optional comma, then a nine-digit zip whose dash is required, for
                /// example "CO 80302-1234", optionally followed by "U.S.A.".
                /// </summary>
                private const string sShortAddressPat0 = @"[A-Z](\.|)[A-Za-z](\.|)\s{0,2}(|,)(?<!(\w[3,].*(\n|).*(B|b)(O|o)(X|x)).*)\s{0,2}\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}-\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}(\s{0,2}(,|)\s{0,2}(U|u)(\.|)(S|s)(\.|)((A|a)(\.|)|)|)\b";
                /// <summary>
                /// Same as the entry above, but with only a five-digit zip, for example "CO 80302".
                /// </summary>
                private const string sShortAddressPat1 = @"[A-Z](\.|)[A-Za-z](\.|)\s{0,2}(|,)(?<!(\w[3,].*(\n|).*(B|b)(O|o)(X|x)).*)\s{0,2}\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}\d\s{0,1}(\s{0,2}(,|)\s{0,2}(U|u)(\.|)(S|s)(\.|)((A|a)(\.|)|)|)\b";
                /// <summary>
                /// A full state name from the first half of the alphabet, unless IN, THE or AND
                /// appears earlier on the same line; the lookbehinds use ".*", which does not cross
                /// a line break. An optional comma and zip may follow. The Illinois branch accepts
                /// any mix of I, L and i in its first four letters.
                /// </summary>
                private const string sShortAddressPat10 = @"(?<!\bIN\b.*)(?<!\bTHE\b.*)(?<!\bAND\b.*)(ALABAMA|(A|a)labama|ALASKA|(A|a)laska|American\s{0,1}Samoa|ARIZONA|(A|a)rizona|ARKANSAS|(A|a)rkansas|CALIFORNIA|(C|a)lifornia|CAROLINA|Carolina|COLORADO|(C|c)olorado|CONNECTICUT|(C|c)onnecticut|DAKOTA|(D|d)akota|DELAWARE|(D|d)elaware|(DISTRICT|(D|d)istrict)\s{0,1}(O|o)f\s{0,1}(COLUMBIA|(C|c)olumbia)|FLORIDA|(F|f)lorida|GEORGIA|(G|g)eorgia|GUAM|Guam|HAWAII|Hawa(i|I)(i|I)|IDAHO|(I|i)daho|ILLINOIS|(I|L|i)(I|L|i)(I|L|i)(I|L|i)nois|INDIANA|(I|i)ndiana|IOWA|(I|i)owa|KANSAS|(K|k)ansas|KENTUCKY|(K|k)entucky|LOUISIANA|(L|l)ouisiana|MAINE|(M|m)aine|MARYLAND|(M|m)aryland|Marshall\s{0,1}Islands|MASSACHUSETTS|(M|m)assachusetts|MICHIGAN|(M|m)ichigan|MICRONESIA|(M|m)icronesia|MINNESOTA|(M|m)innesota)(|,)(?<!(\w[3,].*(\n|).*(B|b)(O|o)(X|x)).*)\s{0,2}\d{0,5}(-|)(\d{0,4}|)(\s{0,2}(,|)\s{0,2}(U|u)(\.|)(S|s)(\.|)((A|a)(\.|)|)|)\b";
                /// <summary>
                /// Second-half state names, with the same IN, THE and AND rule and the optional
                /// zip.
                /// </summary>
                private const string sShortAddressPat11 = @"(?<!\bIN\b.*)(?<!\bTHE\b.*)(?<!\bAND\b.*)(MISSISSIPPI|(M|m)ississippi|MISSOURI|(M|m)issouri|MONTANA|(M|m)ontana|NEBRASKA|(N|n)ebraska|NEVADA|(N|n)evada|HAPSHIRE|(H|h)ampshire|JERSEY|(J|j)ersey|(NEW|(N|n)ew)\s{0,1}(MEXICO|(M|m)exico)|NEW\s{0,2}YORK|(N|n)ew\s{0,2}(Y|y)ork|Mariana\s{0,1}Islands|OHIO|(O|o)hio|OKLAHOMA|(O|o)klahoma|OREGON|(O|o)regon|PALAU|(P|p)alau|PENNSYLVANIA|(P|p)ennsylvania|PUERTO\s{0,2}RICO|(P|p)uerto\s{0,2}(R|r)ico|(R|r)hode\s{0,2}(I|i)sland|RHODE\s{0,2}ISLAND|TENNESSEE|(T|t)ennessee|TEXAS|(T|t)exas|UTAH|(U|u)tah|VERMONT|(V|v)ermont|(WEST\s{0,2})?VIRGINIA|([Ww]est\s{0,2})?(V|v)irginia|VIRGIN\s{0,2}ISLANDS|(V|v)irgin\s{0,2}(I|i)slands|WASHINGTON|(W|w)ashington|WISCONSIN|(W|w)isconsin|WYOMING|(W|w)yoming)(|,)(?<!(\w[3,].*(\n|).*(B|b)(O|o)(X|x)).*)\s{0,2}\d{0,5}(-|)(\d{0,4}|)(\s{0,2}(,|)\s{0,2}(U|u)(\.|)(S|s)(\.|)((A|a)(\.|)|)|)\b";
                /// <summary>
                /// One or two words, a comma, period or dash, an optional whitespace, then a space,
                /// a first-half state name and the end of the line, for example "Boulder, Colorado"
                /// at a line end. No zip is involved.
                /// </summary>
                private const string sShortAddressPat20 = @"(\b[A-Za-z]+\s{0,1}\b){1,2}[,.-]\s? (?<!\bIN\b.*)(?<!\bTHE\b.*)(?<!\bAND\b.*)(?:[Aa]labama|[Aa]laska|[Aa]merican\s{0,1}[Ss]amoa|[Aa]rizona|[Aa]rkansas|[Cc]alifornia|[Cc]olorado|[Cc]onnecticut|[Dd]elaware|[Dd]istrict\s{0,1}[Oo]f\s{0,1}[Cc]olumbia|[Ff]lorida|[Gg]eorgia|[Gg]uam|[Hh]awaii|[Ii]daho|[Ii]llinois|[Ii]ndiana|[Ii]owa|[Kk]ansas|[Kk]entucky|[Ll]ouisiana|[Mm]aine|[Mm]aryland|[Mm]arshall\s{0,1}[Ii]slands|[Mm]assachusetts|[Mm]ichigan|[Mm]icronesia|[Mm]innesota)\s*(\r?\n|$)";
                /// <summary>
                /// Same shape for the second-half state names.
                /// </summary>
                private const string sShortAddressPat21 = @"(\b[A-Za-z]+\s{0,1}\b){1,2}[,.-]\s? (?<!\bIN\b.*)(?<!\bTHE\b.*)(?<!\bAND\b.*)(?:[Mm]ississippi|[Mm]issouri|[Mm]ontana|[Nn]ebraska|[Nn]evada|[Nn]ew\s{0,2}[Hh]ampshire|[Nn]ew\s{0,2}[Jj]ersey|[Nn]ew\s{0,2}[Mm]exico|[Nn]ew\s{0,2}[Yy]ork|(?:[Nn]orth|[Ss]outh)\s{0,2}[Dd]akota|(?:[Nn]orth|[Ss]outh)\s{0,2}[Cc]arolina|[Mm]ariana\s{0,1}[Ii]slands|[Oo]hio|[Oo]klahoma|[Oo]regon|[Pp]alau|[Pp]ennsylvania|[Pp]uerto\s{0,2}[Rr]ico|[Rr]hode\s{0,2}[Ii]sland|[Tt]ennessee|[Tt]exas|[Uu]tah|[Vv]ermont|([Ww]est\s{0,2})?[Vv]irginia|[Vv]irgin\s{0,2}[Ii]slands|[Ww]ashington|[Ww]isconsin|[Ww]yoming)\s*(\r?\n|$)";
                /// <summary>
                /// Same shape for Canadian province names, for example "Halifax, Nova Scotia" at a
                /// line end.
                /// </summary>
                private const string sShortAddressPat22 = @"(\b[A-Za-z]+\s{0,1}\b){1,2}[,.-]\s? (?<!\bIN\b.*)(?<!\bTHE\b.*)(?<!\bAND\b.*)(?:[Aa]lberta|[Bb]ritish\s{0,1}[Cc]olumbia|[Mm]anitoba|[Nn]ew\s{0,1}[Bb]runswick|[Nn]ewfoundland(?:|(?:\s{0,1}[Aa]nd\s{0,1}[L|l]abrador))|[Nn]orthwest\s{0,1}[Tt]erritories|[Nn]ova\s{0,1}[Ss]cotia|[Nn]unavut|[Oo]ntario|[Pp]rince\s{0,1}[Ee]dward\s{0,1}[Ii]sland|[Qq]u[ée]bec|[Ss]askatchewan|[Yy]ukon)\s*(\r?\n|$)";

            #endregion
            #region ShortAddress - for 5 bit - short address
            /// <summary>
            /// Like the entries above, but with the two-letter US codes. The lookbehind requires
            /// the city to begin a line that is indented by at least one space after a CRLF, as in
            /// "\r\n  Boulder, CO".
            /// </summary>
            private const string sShortAddressPat30 = @"(?<=(\r\n +))(\b[A-Za-z]+\s{0,1}\b){1,2}[,.-]\s?(?<!\bIN\b.*)(?<!\bTHE\b.*)(?<!\bAND\b.*)(?:\bAL\b|\bAK\b|\bA(\.|)S(\.|)\b|\bAZ\b|\bAR\b|\bCA\b|\bCO\b|\bCT\b|\bDE\b|\bD(\.|)C(\.|)\b|\bF(\.|)M(\.|)\b|\bFL\b|\bGA\b|\bGU\b|\bHI\b|\bID\b|\bIL\b|\bIN\b|\bIA\b|\bKS\b|\bKY\b|\bLA\b|\bME\b|\bM(\.|)H(\.|)\b|\bMD\b|\bMA\b|\bMI\b|\bMN\b|\bMS\b|\bMO\b|\bMT\b|\bNE\b|\bNV\b|\bN(\.|)H(\.|)\b|\bN(\.|)J(\.|)\b|\bN(\.|)M(\.|)\b|\bN(\.|)Y(\.|)\b|\bN(\.|)C(\.|)\b|\bN(\.|)D(\.|)\b|\bM(\.|)P(\.|)\b|\bOH\b|\bOK\b|\bOR\b|\bPW\b|\bPA\b|\bP(\.|)R(\.|)\b|\bR(\.|)I(\.|)\b|\bS(\.|)C(\.|)\b|\bS(\.|)D(\.|)\b|\bTN\b|\bTX\b|\bUT\b|\bVT\b|\bV(\.|)I(\.|)\b|\bVA\b|\bWA\b|\bW(\.|)V(\.|)\b|\bWI\b|\bWY\b)\s*(\r?\n|$)";
            /// <summary>
            /// Copy of the entry above using the mixed-case code list.
            /// </summary>
            private const string sShortAddressPat31 = @"(?<=(\r\n +))(\b[A-Za-z]+\s{0,1}\b){1,2}[,.-]\s?(?<!\bIN\b.*)(?<!\bTHE\b.*)(?<!\bAND\b.*)(?:\b[Aa]l\b|\b[Aa]k\b|\b[Aa](?:\.|)s(?:\.|)\b|\b[Aa]z\b|\b[Aa]r\b|\b[Cc]a\b|\b[Cc]o\b|\b[Cc]t\b|\b[Dd]e\b|\b[Dd](?:\.|)c(?:\.|)\b|\b[Ff](?:\.|)m(?:\.|)\b|\b[Ff]l\b|\b[Gg]a\b|\b[Gg]u\b|\b[Hh]i\b|\b[Ii]d\b|\b[Ii]l\b|\b[Ii]n\b|\b[Ii]a\b|\b[Kk]s\b|\b[Kk]y\b|\b[Ll]a\b|\b[Mm]e\b|\b[Mm](?:\.|)h(?:\.|)\b|\b[Mm]d\b|\b[Mm]a\b|\b[Mm]i\b|\b[Mm]n\b|\b[Mm]s\b|\b[Mm]o\b|\b[Mm]t\b|\b[Nn]e\b|\b[Nn]v\b|\b[Nn](?:\.|)h(?:\.|)\b|\b[Nn]\.?j\.?\b|\b[Nn]\.?m\.?\b|\b[Nn]\.?y\.?\b|\b[Nn]\.?c\.?\b|\b[Nn]\.?d\.?\b|\b[Mm]\.?p\.?\b|\b[Oo]h\b|\b[Oo]k\b|\b[Oo]r\b|\b[Pp]w\b|\b[Pp]a\b|\b[Pp]\.?r\.?\b|\b[Rr]\.?i\.?\b|\b[Ss]\.?c\.?\b|\b[Ss]\.?d\.?\b|\b[Tt]n\b|\b[Tt]x\b|\b[Uu]t\b|\b[Vv]t\b|\b[Vv]i\b|\b[Vv]a\b|\b[Ww]a\b|\b[Ww]\.?v\.?\b|\b[Ww]i\b|\b[Ww]y\b)\s*(\r?\n|$)";
            /// <summary>
            /// Indented city line ending in an uppercase Canadian province code.
            /// </summary>
            private const string sShortAddressPat32 = @"(?<=(\r\n +))(\b[A-Za-z]+\s{0,1}\b){1,2}[,.-]\s?(?<!\bIN\b.*)(?<!\bTHE\b.*)(?<!\bAND\b.*)(?:\bAB\b|\bBC\b|\bMB\b|\bNB\b|\bNL\b|\bNT\b|\bNS\b|\bNU\b|\bON\b|\bPE\b|\bQC\b|\bSK\b|\bYT\b)\s*(\r?\n|$)";
            /// <summary>
            /// Indented city line ending in a mixed-case Canadian province code.
            /// </summary>
            private const string sShortAddressPat33 = @"(?<=(\r\n +))(\b[A-Za-z]+\s{0,1}\b){1,2}[,.-]\s?(?<!\bIN\b.*)(?<!\bTHE\b.*)(?<!\bAND\b.*)(?:\b[Aa]b\b|\b[Bb]c\b|\b[Mm]b\b|\b[Nn]b\b|\b[Nn]l\b|\b[Nn]t\b|\b[Nn]s\b|\b[Nn]u\b|\b[Oo]n\b|\b[Pp]e\b|\b[Qq]c\b|\b[Ss]k\b|\b[Yy]t\b)\s*(\r?\n|$)";

            /// <summary>
            /// A province name, a separator and a space, then the country name, for example
            /// "Ontario, Canada"; no line start or end is required.
            /// </summary>
            private const string sShortAddressPat40 = @"(?:[Aa]lberta|[Bb]ritish\s{0,1}[Cc]olumbia|[Mm]anitoba|[Nn]ew\s{0,1}[Bb]runswick|[Nn]ewfoundland(?:|(?:\s{0,1}[Aa]nd\s{0,1}[L|l]abrador))|[Nn]orthwest\s{0,1}[Tt]erritories|[Nn]ova\s{0,1}[Ss]cotia|[Nn]unavut|[Oo]ntario|[Pp]rince\s{0,1}[Ee]dward\s{0,1}[Ii]sland|[Qq]u[ée]bec|[Ss]askatchewan|[Yy]ukon)[,.-] (?<!\bIN\b.*)(?<!\bTHE\b.*)(?<!\bAND\b.*)(?:[Cc]anada|CANADA)";
            #endregion

            /// <summary>
            /// LookForShortAddress walks this list in order and stops at the first pattern that
            /// matches. Entries with a zip come first, then full state names, then city-and-state
            /// lines, then province with country.
            /// </summary>
            private readonly string[] asShortAddressPatterns = new string[]
            {
                sShortAddressPat0,
                sShortAddressPat1,
                sShortAddressPat10,
                sShortAddressPat11,
                sShortAddressPat20,
                sShortAddressPat21,
                sShortAddressPat22,
                sShortAddressPat30,
                sShortAddressPat31,
                sShortAddressPat32,
                sShortAddressPat33,
                sShortAddressPat40
            };

            private readonly string sShortAddressPat50 = @"(\b[A-Za-z]+\s{0,1}\b){1,2}[,.-]\s?(?<!\bIN\b.*)(?<!\bTHE\b.*)(?<!\bAND\b.*)(?:\bAL\b|\bAK\b|\bA(\.|)S(\.|)\b|\bAZ\b|\bAR\b|\bCA\b|\bCO\b|\bCT\b|\bDE\b|\bD(\.|)C(\.|)\b|\bF(\.|)M(\.|)\b|\bFL\b|\bGA\b|\bGU\b|\bHI\b|\bID\b|\bIL\b|\bIN\b|\bIA\b|\bKS\b|\bKY\b|\bLA\b|\bME\b|\bM(\.|)H(\.|)\b|\bMD\b|\bMA\b|\bMI\b|\bMN\b|\bMS\b|\bMO\b|\bMT\b|\bNE\b|\bNV\b|\bN(\.|)H(\.|)\b|\bN(\.|)J(\.|)\b|\bN(\.|)M(\.|)\b|\bN(\.|)Y(\.|)\b|\bN(\.|)C(\.|)\b|\bN(\.|)D(\.|)\b|\bM(\.|)P(\.|)\b|\bOH\b|\bOK\b|\bOR\b|\bPW\b|\bPA\b|\bP(\.|)R(\.|)\b|\bR(\.|)I(\.|)\b|\bS(\.|)C(\.|)\b|\bS(\.|)D(\.|)\b|\bTN\b|\bTX\b|\bUT\b|\bVT\b|\bV(\.|)I(\.|)\b|\bVA\b|\bWA\b|\bW(\.|)V(\.|)\b|\bWI\b|\bWY\b)";
            private readonly string sShortAddressPat51 = @"(\b[A-Za-z]+\s{0,1}\b){1,2}[,.-]\s?(?<!\bIN\b.*)(?<!\bTHE\b.*)(?<!\bAND\b.*)(?:\b[Aa]l\b|\b[Aa]k\b|\b[Aa](?:\.|)s(?:\.|)\b|\b[Aa]z\b|\b[Aa]r\b|\b[Cc]a\b|\b[Cc]o\b|\b[Cc]t\b|\b[Dd]e\b|\b[Dd](?:\.|)c(?:\.|)\b|\b[Ff](?:\.|)m(?:\.|)\b|\b[Ff]l\b|\b[Gg]a\b|\b[Gg]u\b|\b[Hh]i\b|\b[Ii]d\b|\b[Ii]l\b|\b[Ii]n\b|\b[Ii]a\b|\b[Kk]s\b|\b[Kk]y\b|\b[Ll]a\b|\b[Mm]e\b|\b[Mm](?:\.|)h(?:\.|)\b|\b[Mm]d\b|\b[Mm]a\b|\b[Mm]i\b|\b[Mm]n\b|\b[Mm]s\b|\b[Mm]o\b|\b[Mm]t\b|\b[Nn]e\b|\b[Nn]v\b|\b[Nn](?:\.|)h(?:\.|)\b|\b[Nn]\.?j\.?\b|\b[Nn]\.?m\.?\b|\b[Nn]\.?y\.?\b|\b[Nn]\.?c\.?\b|\b[Nn]\.?d\.?\b|\b[Mm]\.?p\.?\b|\b[Oo]h\b|\b[Oo]k\b|\b[Oo]r\b|\b[Pp]w\b|\b[Pp]a\b|\b[Pp]\.?r\.?\b|\b[Rr]\.?i\.?\b|\b[Ss]\.?c\.?\b|\b[Ss]\.?d\.?\b|\b[Tt]n\b|\b[Tt]x\b|\b[Uu]t\b|\b[Vv]t\b|\b[Vv]i\b|\b[Vv]a\b|\b[Ww]a\b|\b[Ww]\.?v\.?\b|\b[Ww]i\b|\b[Ww]y\b)";
            private readonly string sShortAddressPat52 = @"(\b[A-Za-z]+\s{0,1}\b){1,2}[,.-]\s?(?<!\bIN\b.*)(?<!\bTHE\b.*)(?<!\bAND\b.*)(?:\bAB\b|\bBC\b|\bMB\b|\bNB\b|\bNL\b|\bNT\b|\bNS\b|\bNU\b|\bON\b|\bPE\b|\bQC\b|\bSK\b|\bYT\b)";
            private readonly string sShortAddressPat53 = @"(\b[A-Za-z]+\s{0,1}\b){1,2}[,.-]\s?(?<!\bIN\b.*)(?<!\bTHE\b.*)(?<!\bAND\b.*)(?:\b[Aa]b\b|\b[Bb]c\b|\b[Mm]b\b|\b[Nn]b\b|\b[Nn]l\b|\b[Nn]t\b|\b[Nn]s\b|\b[Nn]u\b|\b[Oo]n\b|\b[Pp]e\b|\b[Qq]c\b|\b[Ss]k\b|\b[Yy]t\b)";


            #region Space Constants
            /// <summary>
            /// A line feed not preceded by a carriage return; doCleanAddress inserts "\r" before
            /// the first such one only.
            /// </summary>
            private const string sSpacePattern1 = @"(?<!\r)(\n)";
            /// <summary>
            /// A run of two or more spaces that neither follows nor precedes a CR or LF;
            /// doCleanAddress shrinks each such run to one space.
            /// </summary>
            private const string sSpacePattern2 = @"(?<!(\r|\n)) {2,}(?!(\r|\n))";
            /// <summary>
            /// The line break used by every line split and line search in this class; a bare "\n"
            /// is not found by those IndexOf, LastIndexOf and Split calls.
            /// </summary>
            private const string sEndOfLine = "\r\n";
            /// <summary>
            /// Tab and double space (next line) mark a column edge: MatchAddressPattern and
            /// LookForShortAddress start an address at the latest line break, double space or tab
            /// before the hit.
            /// </summary>
            private const string sTab = "\t";
            private const string sSpaces = "  ";
            #endregion

            #region TitlePatterns Constants

            /// <summary>
            /// CheckForTitleInBizName tries these in order and stops at the first hit. Matching is
            /// case-sensitive, so most words here hit only uppercase text. A hit means the line
            /// above the address reads as a job title, and it is not kept as the address header.
            /// </summary>
            private readonly string[] asTitlePatterns = new string[] 
            { 
                sTitle0,
                sTitle1,
                sTitle2,
                sTitle3,
                sTitle4,
                sTitle5,
                sTitle6,
                sTitle7,
                sTitle8,
                sTitle9,
                sTitle10,
                sTitle11,
                sTitle12,
                sTitle13,
                sTitle14,
                sTitle15,
                sTitle16,
                sTitle17,
                sTitle18,
                sTitle19,
                sTitle20,
                sTitle21,
                sTitle22,
                sTitle23,
                sTitle24,
                sTitle25,
                sTitle26
            };

            /// <summary>
            /// Executive abbreviations such as CEO, CFO, SVP and EVP, with optional dots and zero
            /// for O. VP alone counts only when no digit appears earlier on the line and it does
            /// not follow a non-space character.
            /// </summary>
            private const string sTitle0 = @"\bC(|\.)E(|\.)(O|0)(|\.)\b|\bC(|\.)I(|\.)(O|0)(|\.)\b|\bC(|\.)T(|\.)(O|0)(|\.)\b|\bC(|\.)(O|0)(|\.)(O|0)(|\.)\b|\bC(|\.)M(|\.)(O|0)(|\.)\b|\bC(|\.)F(|\.)(O|0)(|\.)\b|\bC(|\.)F(|\.)(O|0)(|\.)\b|\bS(|\.)V(|\.)P(|\.)\b|\bE(|\.)V(|\.)P(|\.)|(?<!\d.*)\b(?<!\S)V(|\.)P(|\.)\b";
            /// <summary>
            /// EXECUTIVE does not count when TRAINING or SEARCH follows later on the line.
            /// </summary>
            private const string sTitle1 = @"\bPRESIDENT\b|\b(CHAIR(|-)MAN|PERS(O|0)N|W(O|0)MAN)\b|CHIEF|\b(O|0)FFICER\b|\bEXECUTIVE(?!.*TRAINING)(?!.*SEARCH)\b|\bGENERAL(| )C(O|0)UNSEL\b|\bVICE\b";
            /// <summary>
            /// SENIOR does not count when CITIZEN follows, and PARTNER does not count when YOUR
            /// precedes it on the same line.
            /// </summary>
            private const string sTitle2 = @"\bDIRECTOR\b|\bDIR\.\b|\bDIRECTORATE\b|\bC(O|0)NTR(O|0)LLER\b|\bSECRETARY\b|\bTREASURER\b|\bSENI(O|0)R\b(?!.*CITIZEN)|\bJUNI(O|0)R\b|\bLEADER\b|(?<!YOUR.*)\bPARTNER\b|\bPRINCIPAL\b";
            private const string sTitle3 = @"\bFACILITAT(O|0)R\b|\bMANAGER\b|\bC(O|0)(O|0)RDINATOR\b|\bSUPERVIS(O|0)R\b|\bADMINISTRAT(O|0)R\b|\b(C(O|0)|)( |-|)F(O|0)UNDER\b";
            private const string sTitle4 = @"\bENGINEER\b|\bC(O|0)NSULTANT\b|\bSCIENTIST\b|\bANALYST\b|\bARCHITECT\b|\bRESEARCHER\b|\bEXPERT\b|\bBUSINESS DEVEL(O|0)PMENT\b";
            private const string sTitle5 = @"\bREPRESENTATIVE\b|\bMERCHANDISER\b|\bDISTRIBUT(O|0)R\b|\bSALES(MAN|W(O|0)MAN|PERS(O|0)N)\b|\bSUPPLIER\b|\bASS(O|0)CIATE\b";
            /// <summary>
            /// BROKER does not count after REGISTERED on the same line.
            /// </summary>
            private const string sTitle6 = @"\bATT(O|0)RNEY\b|\bBANKER\b|\bTELLER\b|\bACC(O|0)UNTANT\b|\bACTUARY\b|\bUNDERWRITER\b|\bLAWYER\b|\bPARALEGAL\b|(?<!REGISTERED.*)\bBR(O|0)KER\b|\bADVIS(O|0)R\b|\bBUYER\b|\bSELLER\b|\bLENDER\b";
            private const string sTitle7 = @"\bPR(O|0)DUCER\b|\bDESIGNER\b|\bDEVEL(O|0)PER\b|\bPR(O|0)GRAMMER\b|\bPLANNER\b|\bDRAFTER\b|\bEDITOR\b|\bJ(O|0)URNALIST\b|\bWRITER\b|\bILLUSTRAT(O|0)R\b|\bC(O|0)RRESP(O|0)NDENT\b|\bARTIST\b|\bREP(O|0)RTER\b";
            private const string sTitle8 = @"\bDEAN\b|\bPR(O|0)V(O|0)ST\b|\bCHANCELL(O|0)R\b|\bPR(O|0)FESS(O|0)R\b|\bTEACHER\b|\bINSTRUCT(O|0)R\b|\bTRANSLAT(O|0)R\b|\bLIAIS(O|0)N\b";
            /// <summary>
            /// A stem of three to ten word characters ending in a profession suffix, for example
            /// "RADIOLOGIST" or "PHOTOGRAPHER".
            /// </summary>
            private const string sTitle9 = @"\b\w{3,10}(APHER|GIST|THERAPIST|ACIST|(O|0)PATH|NIST|ARIST|ETRIST|ATRIST|EDIST|OTIST|ONTIST|TRICIAN|DERMIST)\b";
            private const string sTitle10 = @"\bNURSE\b|\bPHYSICIAN\b|\bSURGE(O|0)N\b|\bDENTIST\b|\b(O|0)PTICIAN\b|\bPARAMEDIC\b|\bTHERAPIST\b|\bC(O|0)UNSEL(O|0)R\b|\b(O|0)CULIST\b|\bINTERNAL MEDICINE\b";
            private const string sTitle11 = @"\bCHEF\b|\bC(O|0)(O|0)K\b|\bCATERER\b|\bBARTENDER\b|\bBUTCHER\b|\bDIETITIAN\b";
            private const string sTitle12 = @"\bENTREPRENEUR\b|\bTRAINER\b|\bPUBLISHER\b|\b(O|0)WNER\b|\b(O|0)PERAT(O|0)R\b|\bSPECIALIST\b|\bASSISTANT\b";
            private const string sTitle13 = @"\bTECHNICIAN\b|\bREALT(O|0)R\b|\bPLUMBER\b|\bLANDSCAPER\b|\bGARDENER\b|\bBUILDER\b|\bESTIMAT(O|0)R\b|\bSUPERINTENDENT\b";
            private const string sTitle14 = @"\bCLIENT( |-|)SERVICES\b|\bS(O|0)CIAL(| )W(O|0)RKER\b|\bATTENDANT\b";
            private const string sTitle15 = @"\bPIL(O|0)T\b|\bEC(O|0)N(O|0)MIST\b|\bLIBRARIAN\b|\bMATHEMATICIAN\b|\bVETERINARIAN\b|\bCHEMIST\b|\bSTATISTICIAN\b";
            private const string sTitle16 = @"\bARCHIVIST\b|\bC(O|0)NSERVAT(O|0)R\b|\bCURAT(O|0)R\b|\bINVESTIGAT(O|0)R\b|\bF(O|0)RESTER\b|\bINTERPRETER\b|\bLINGUIST\b|\bASTR(O|0)N(O|0)MER\b|\bRANGER\b|\bTAILOR\b";
            private const string sTitle17 = @"\bMINISTER\b|\bRABBI\b|\bPRIEST\b|\bREVEREND\b|\bPAST(O|0)R\b|CHAPLIN\b|\bCANT(O|0)R\b|\bPREACHER\b|\bSINGER\b|\bV(O|0)CALIST\b|\bCONDUCT(O|0)R\b|\bSEXTON\b|\bARRANGER\b";
            private const string sTitle18 = @"\bBRIGADIER\b|\bC(O|0)L(O|0)NEL\b|\bC(O|0)MMANDER\b|\bCAPTAIN\b|\bSERGEANT\b|\bLIEUTENANT\b";
            private const string sTitle19 = @"\bPAINTER\b|\bMUSICIAN\b|\bCLERK\b|\bACT(O|0)R\b|\bACTRESS\b|\bDANCER\b|\bPUBLICIST\b|\bSTYLIST\b|\bDRESSER\b|\bINTERN\b|\bC(O|0)NCIERGE\b|\bRECRUITER\b|\bM(O|0)DELER\b|\bTESTER\b|\bC(O|0)NTRACTOR\b";
            /// <summary>
            /// MEMBER counts only when it is not after REGISTERED and not followed later on the
            /// line by OF in either case.
            /// </summary>
            private const string sTitle20 = @"\bEXAMINER\b|\bAGENT\b|\bADJUSTER\b|\bAPPRAISER\b|\bV(O|0)LUNTEER\b|\bPRACTITI(O|0)NER\b|\bTECH\b|\bCASHIER\b|\bCHAUFFEUR\b|\bDRIVER\b|\bDISPATCHER\b|(?<!REGISTERED.*)\bMEMBER\b(?!.*\b(O|o)(F|f)\b)|\bCANDIDATE\b";
            private const string sTitle21 = @"\bINSTALLER\b|(?<!REGISTERED.*)\bDEALER\b|\bHIST(O|0)RIAN\b|\bAUCTI(O|0)NEER\b|\bAUDIT(O|0)R\b|\bMECHANIC\b|\bBAILIFF\b|\bASTR(O|0)NAUT\b|\bB(O|0)NDSMAN\b|\bBARBER\b|\bC(O|0)ACH\b|\bLIFEGUARD\b|\bCYCLIST\b|\bEXTERMINAT(O|0)R\b|\bUPHOLSTERER\b|\bBUILDER\b|\bMASSEUSE\b|\bMASSEUR\b|\bBARRISTER\b";
            private const string sTitle22 = @"\bSOLICITOR\b|\bBUTLER\b|\bCARPENTER\b|\bCLEANER\b|\bCHIR(O|0)PRACT(O|0)R\b|\bR(O|0)M(O|0)TER\b|\bJEWELER\b|\bDISC( |)J(O|0)CKEY\b|\bSCREENER\b|\bENGRAVER\b|\bENGR(O|0)SSER\b|\bENTERTAINER\b|\bMEDIAT(O|0)R\b|\bFITTER\b|\bLAYER\b|\bLEVELER\b|\bSURVEY(O|0)R\b|\bFL(O|0)RIST\b|\bWELDER\b|\bGRAINER\b|\bGR(O|0)CER";
            /// <summary>
            /// Suffix titles such as "SEAMSTRESS" or "TOOLMAKER".
            /// </summary>
            private const string sTitle23 = @"\b\w{3,10}(STRESS|MAKER|URIST)\b";
            private const string sTitle24 = @"\bGYMNAST\b|\bKEEPER\b|\bIMP(O|0)RTER\b|\bEXP(O|0)RTER\b|\bL(O|0)CKSMITH\b|\bLUMBERJACK\b|\bM(O|0)LDER\b|\bM(O|0)RTICIAN\b|\bN(O|0)TARY\b|\b(O|0)RGANIST\b|\bFINISHER\b|\bPRINTER\b|\bREAMER\b|\bR(O|0)(O|0)FER\b|\bSCULPT(O|0)R\b|\bC(O|0)BBLER\b|\bIR(O|0)NSMITH\b|\bLEGISLAT(O|0)R\b|\bSTEWARD\b|\bSTEWARDESS\b|\bTYPIST\b|\bWAITER\b|\bWAITRESS\b|\bPROPRIETOR\b|\bPROPRIETRESS\b|\bHAIRDRESSER\b|\bGUARD\b|\bCOURIER\b|\bMOVER\b|\bORGANIZER\b";
            private const string sTitle25 = @"\bGAFFER\b|\bDIGITIZER\b|\bANIMAT(O|0)R\b|\bC(O|0)MP(O|0)SER\b|\bKEY(| )GRIP\b|\bDEC(O|0)RAT(O|0)R\b|\bC(O|0)STUMER\b|\bST(O|0)RY( |)B(O|0)ARDER\b|\bDRESSER\b|\bPUPPETEER\b|\bRIGGER\b|\bPERF(O|0)RMER\b|\bREMIXER\b|\bJUGGLER\b|\bMAGICIAN\b|\bCLOWN\b";
            private const string sTitle26 = @"\bSHERIFF\b|\bSENATOR\b|\bGOVERNER\b|\bDEPUTY\b|\bCONGRESSIONAL FELLOW\b";

            #endregion

        #endregion

        #region Member Variables
        /// <summary>
        /// Current candidate text inside InternalParse and LookForShortAddress; InternalParse
        /// clears it at the start.
        /// </summary>
        private string sAddress = "";
        /// <summary>
        /// Winning candidate as it appeared before doCleanAddress, so that Whiteout can find it
        /// verbatim in the text it blanks.
        /// </summary>
        private string sAddressBeforeCleaning = "";
        /// <summary>
        /// Parts of the best address so far: street, city, state, postal code and country at
        /// indexes 0 to 4. InternalParse resets it and returns it.
        /// </summary>
        private string[] asAddressBits = new string[] { "", "", "", "", "" };
        /// <summary>
        /// Filled by checkForTitleAboveAddress for the latest candidate, as strings: the line text
        /// above the address, the index where that line starts, and the address start measured from
        /// that index.
        /// </summary>
        private string[] asBizNameOverAddressTmp = new string[] { "", "", "" };
        /// <summary>
        /// Copy of the array above, taken when a candidate wins; Parse reads index 0 as the address
        /// header.
        /// </summary>
        private string[] asBizNameOverAddress = new string[] { "", "", "" };
        #endregion
        #region Structs
        /// <summary>
        /// Value holder for the final address. FromArray builds it from DissectAddress output, and
        /// Parse copies its non-blank fields out.
        /// </summary>
        struct PhysicalAddress
        {
            /// <summary>
            /// Street1 and Street2 are filled by the split in FromArray; the other four fields are
            /// copied straight from the dissected parts.
            /// </summary>
            public string Street1;
            public string Street2;
            public string City;
            public string State;
            public string Country;
            public string PostalCode;

            /// <summary>
            /// Joins the six fields with single spaces, in the order street lines, city, state,
            /// postal code, country. Null fields format as empty text, so an empty address gives
            /// five spaces, which Parse trims before judging confidence.
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0} {1} {2} {3} {4} {5}", this.Street1, this.Street2, this.City, this.State, this.PostalCode, this.Country);
            }

            /// <summary>
            /// All six fields null, the default struct value.
            /// </summary>
            public static PhysicalAddress Empty
            {
                get 
                {
                    return new PhysicalAddress();
                }
            }

            /// <summary>
            /// Field-by-field string equality, so null and "" count as different.
            /// </summary>
            public bool ValuesEqual( PhysicalAddress inAddr )
            {
                if (this.Street1 == inAddr.Street1 && this.Street2 == inAddr.Street2 && this.City == inAddr.City &&
                    this.State == inAddr.State && this.Country == inAddr.Country && this.PostalCode == inAddr.PostalCode)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Expects the five-element street, city, state, postal code, country array that
            /// DissectAddress produces. Only index 0 is split into two street lines; the rest are
            /// copied as they are.
            /// </summary>
            public static PhysicalAddress FromArray( string[] addressParts )
            {
              PhysicalAddress ret = new PhysicalAddress();

              // split the street on line breaks first
              if (Regex.Match(addressParts[0], "\n").Length > 0)
                {

                    // Line breaks are split on first, with or without a carriage return.
                    string[] splitAdd = Regex.Split(addressParts[0], "\r?\n");
                    
                    // With three or more lines, every line but the last joins Street1 with ", ",
                    // and the last becomes Street2. For example, "Suite 4\r\n12 Oak St\r\nBldg B"
                    // gives "Suite 4, 12 Oak St" and "Bldg B". The first line is not trimmed on
                    // this path.
                    if (splitAdd.Length > 2)
                    {
                        ret.Street1 = splitAdd[0];

                        for (int i = 1; i <= splitAdd.Length-2; i++)
                        {
                            ret.Street1 = ret.Street1 + ", " + splitAdd[i].Trim();
                        }
                    }
                    else
                    {
                        ret.Street1 = splitAdd[0].Trim();
                    }

                    // Whatever the line count, the last line becomes Street2, so a two-line street
                    // gives one line each.
                    ret.Street2 = splitAdd[splitAdd.Length-1].Trim();
                }
                else if (Regex.Match(addressParts[0], "[,|•¦\"]").Length > 0)
                {
                    // Without line breaks, the street splits on commas, pipes, bullets, broken
                    // bars or double quotes. The first piece is Street1 and all later pieces
                    // rejoin as Street2, so "12 Oak St, Suite 4, Rear" gives "12 Oak St" and
                    // "Suite 4, Rear".
                    string[] splitAdd = Regex.Split(addressParts[0], "[,|•¦\"]");

                    ret.Street1 = splitAdd[0].Trim();

                    if (splitAdd.Length == 2)
                    {
                        ret.Street2 = splitAdd[1].Trim();
                    }
                    else
                    {
                        ret.Street2 = splitAdd[1].Trim(); 
                        for (int i = 2; i < splitAdd.Length; i++)
                        {
                            ret.Street2 = ret.Street2 + ", " + splitAdd[i].Trim();
                        }
                    }
                }
                else
                {
                    // With no separator at all, the whole street stays in Street1 and Street2
                    // stays null.
                    ret.Street1 = addressParts[0];
                }

                ret.City = addressParts[1]; 
                ret.State = addressParts[2];
                ret.PostalCode = addressParts[3];
                ret.Country = addressParts[4];

              return ret;
            }
        }
        #endregion
        #region Functions
        /// <summary>
        /// Runs the whole pipeline on text: the PO box break, InternalParse, FromArray,
        /// AddressPostProcessing, then one TextField per non-blank part. The ref argument comes
        /// back either as the original text or, when cleanInput is true, as the pre-processed text
        /// with the address blanked to spaces.
        /// </summary>
        public override INeatBusinessCardAddressField Parse( ref string text, bool cleanInput )
        {
            // String Clone returns the same immutable instance. That is enough here, because
            // AddressPreProcessing reassigns text rather than editing it.
            string sOriginalText = (string)text.Clone();
            INeatBusinessCardAddressField addressField = new NeatBusinessCardAddressField();

            AddressPreProcessing(ref text);

            // InternalParse also sets the instance fields that the header check below and Whiteout
            // read, so it must run before them.
            PhysicalAddress result = PhysicalAddress.FromArray(InternalParse(text));
            result = AddressPostProcessing(result);

            if (result.City != null && result.City.Trim() != string.Empty)
            {
                // Each part becomes a TextField with confidence 1 only when it has non-whitespace
                // text; blank parts leave that property as the new field had it.
                addressField.City = new TextField(result.City, 1f);
            }
            if (result.Country != null && result.Country.Trim() != string.Empty)
            {
                addressField.Country = new TextField(result.Country, 1f);
            }
            if (result.PostalCode != null && result.PostalCode.Trim() != string.Empty)
            {
                addressField.PostalCode = new TextField(result.PostalCode, 1f);
            }
            if (result.State != null && result.State.Trim() != string.Empty)
            {
                addressField.State = new TextField(result.State, 1f);
            }
            if (result.Street1 != null && result.Street1.Trim() != string.Empty)
            {
                addressField.Street1 = new TextField(result.Street1, 1f);
            }
            if (result.Street2 != null && result.Street2.Trim() != string.Empty)
            {
                addressField.Street2 = new TextField(result.Street2, 1f);
            }
            // The header is the line above the winning address, as kept in asBizNameOverAddress;
            // it is empty when that line was rejected or no candidate won.
            if (asBizNameOverAddress[0].Trim() != string.Empty)
            {
                addressField.AddressHeader = new TextField(asBizNameOverAddress[0], 1f);
            }

            // Text holds all parts joined by spaces. Confidence is set only when that text is not
            // blank, so a miss leaves the field's default confidence.
            addressField.Text = result.ToString();
            if (addressField.Text.Trim() != string.Empty)
            {
                addressField.Confidence = 1f;
            }

            // With cleanInput false, the caller gets back exactly the text it passed, without the
            // PO box line break.
            if (!cleanInput)
            {
                text = sOriginalText;
            }
            else
            {
                // Whiteout blanks the raw winning candidate inside the pre-processed text, which
                // still carries the line break added after a PO box.
                text = Whiteout(text);
            }

            return addressField;
        }

        // put a line break after a PO box number so the box is kept apart from the rest of the address
        private void AddressPreProcessing(ref string input)
        {
            // Conditional group: if the text at this point starts like "P O", it matches "P O"
            // with an optional BOX, otherwise a plain BOX; then digits or dashes, which must be
            // followed by a letter, period, comma, underscore, dash or space. Only the first hit
            // is handled. For "PO BOX 123, Boulder" the hit is "PO BOX 123"; the comma after it is
            // removed and a CRLF inserted, giving "PO BOX 123\r\n Boulder".
            string sPoBoxPattern = @"(?(?=P\.?\s?[O0]\.?\s?)((P\.?\s?[O0]\.?\s?)(BOX)?)|(BOX))\s{0,1}(\d|-)+(?=\s{0,1}[A-Z.,_\- ])";
            Match match = Regex.Match(input, sPoBoxPattern, RegexOptions.IgnoreCase);
            if (match.Length > 0)
            {
                // The lookahead guarantees that a character follows the hit, so this index is in
                // range; a separator there is dropped before the line break goes in.
                if (Regex.IsMatch(input[match.Index + match.Length].ToString(), @"[.,_\- ]"))
                {
                    input = input.Remove(match.Index + match.Length, 1);
                }
                input = input.Insert(match.Index + match.Length, sEndOfLine);
            }
        }

            /// <summary>
            /// Internal function that tries to locate an address within the specified string.
            /// </summary>
            /// <returns>An array containing the street, city, state, postal code and country in that order.</returns>
            private string[] InternalParse(string sSource)
            {
                #region Method Level Variables
                // Resets the shared result. An empty array scores 0, so highScore starts at 0.
                asAddressBits = new string[] { "", "", "", "", "" };
                string[] asAddressBitsTmp = new string[] { "", "", "", "", "" };
                int highScore = addressScore(asAddressBits); 
                #endregion
                #region Method Body
                // Any exception ends the pattern loop and leaves the best candidate found so far
                // in place.
                try
                {
                    sAddress = String.Empty;
                    asBizNameOverAddress = new string[] { "", "", "" };

                    // Iterate over all parsers
                    for (int parserNum = 0; parserNum < asAddressPatterns.Length; parserNum++)
                    {

                        // Patterns run in array order. A later candidate replaces the kept one
                        // only with a strictly higher score, so ties keep the earlier pattern.
                        sAddress = MatchAddressPattern(sSource, asAddressPatterns[parserNum], parserNum);

                        if (sAddress != "")
                        {
                            // Phone, cell, fax, telephone and license keywords end the address;
                            // everything from the first of them on is cut below.
                            List<string> pat = new List<string>();
                            pat.Add(@"\bPHONE\b|\bCELL\b|\bFAX\b|\bTEL\b");
                            pat.Add(@"\bLIC\b|\bLICENSE\b");

                            string[] adSplit = sAddress.Split(new string[] {sEndOfLine},System.StringSplitOptions.None);                           
                            string removethis = @"\b(INC|LLC|LLP|LTD|CORP|MANAGER|CEO|CIO|CTO|DIRECTOR|COUNSULTANT)\b";
                            // Only for candidates of three or more lines: an empty line, or one
                            // with a company suffix or title word, clears what was collected so
                            // far, so only the lines after the last such line survive. For
                            // example, "ACME LLC\r\n12 Oak St\r\nBoulder CO 80302" becomes "12 Oak
                            // St\r\nBoulder CO 80302".
                            if (adSplit.Length > 2)
                            {
                                string tmpSt = "";
                                foreach (string add in adSplit)
                                {
                                    if (add == "" || Regex.IsMatch(add,removethis,System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                                    {
                                        tmpSt = "";
                                    }
                                    else
                                    {
                                        tmpSt = tmpSt + add + sEndOfLine;
                                    }
                                }
                                sAddress = tmpSt;
                                if (sAddress.Length >= 2)
                                {
                                    // Drops the CRLF appended after the last kept line. When every
                                    // line was dropped, sAddress ends empty and dissects to
                                    // nothing.
                                    sAddress = sAddress.Remove(sAddress.Length - 2);
                                }
                            }
                           

                            // Each keyword pattern cuts the candidate at its first
                            // case-insensitive hit, so "12 Oak St Boulder CO 80302 FAX 555" loses
                            // "FAX 555" and everything after it.
                            foreach (string s in pat)
                            {
                                Match m = Regex.Match(sAddress, s, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                                if (m.Length > 0)
                                {
                                    sAddress = sAddress.Remove(m.Index);
                                }
                            }

                            // Keeps the text before cleaning; if this candidate wins, it becomes
                            // sAddressBeforeCleaning for Whiteout.
                            string sTmp = sAddress;

                            sAddress = doCleanAddress(sAddress);
                            sAddress = sAddress.Trim();
                            
                            asAddressBitsTmp = DissectAddress(sAddress);

                            // Street, city, state and country parts without any letter are
                            // blanked, and a postal code under four characters is dropped, so
                            // stray digits cannot add points.
                            if (asAddressBitsTmp[0] != null && !Regex.IsMatch(asAddressBitsTmp[0], @"[A-Za-z]"))
                            {
                                asAddressBitsTmp[0] = "";
                            } 

                           if (asAddressBitsTmp[1] != null && !Regex.IsMatch(asAddressBitsTmp[1], @"[A-Za-z]"))
                            {
                                asAddressBitsTmp[1] = "";
                            } 

                           if (asAddressBitsTmp[2] != null && !Regex.IsMatch(asAddressBitsTmp[2], @"[A-Za-z]"))
                            {
                                asAddressBitsTmp[2] = "";
                            }

                           if (asAddressBitsTmp[4] != null && !Regex.IsMatch(asAddressBitsTmp[4], @"[A-Za-z]"))
                            {
                                asAddressBitsTmp[4] = "";
                            }

                            if (asAddressBitsTmp[3].Length < 4)
                            {
                                asAddressBitsTmp[3] = "";
                            }

                            // A candidate needs at least two points and must beat the current
                            // best. A city and a zip alone give 2 and qualify; a lone street gives
                            // 1 and never does.
                            int iTempScore = addressScore(asAddressBitsTmp);
                            if (iTempScore > highScore && iTempScore > 1)
                            {
                                sAddressBeforeCleaning = sTmp;
                                asAddressBits = asAddressBitsTmp;
                                highScore = addressScore(asAddressBits);
                                // The header array is cloned, because checkForTitleAboveAddress
                                // overwrites asBizNameOverAddressTmp for every later candidate.
                                asBizNameOverAddress = (string[])asBizNameOverAddressTmp.Clone();                                                             
                            }

                        }
                    }
                }
                catch (Exception) { }
                #endregion
                #region Method Body - Check for Short Address
                // Fallback only when no long pattern produced any part; the short-address result
                // is taken without scoring.
                if (asAddressBits[0] == "" && asAddressBits[1] == "" && asAddressBits[2] == "" && asAddressBits[3] == "" && asAddressBits[4] == "")
                {
                    sAddress = LookForShortAddress(sSource);
                    if (sAddress != "")
                    {
                        asAddressBits = DissectAddress(sAddress);
                        sAddressBeforeCleaning = sAddress;
                        asBizNameOverAddress = (string[])asBizNameOverAddressTmp.Clone(); 
                    }
                }
                #endregion
                #region Method Body - return
                // Returns the field itself; PhysicalAddress.FromArray copies the strings out of
                // it.
                return asAddressBits;
                #endregion

            }

            /// <summary>
            /// One point each for a non-empty city, country, postal code, state and first street
            /// line, plus a bonus point when the state matches any of the seven state or province
            /// patterns case-sensitively, for at most 6. Example: {"12 Oak
            /// St","Boulder","CO","80302","U.S.A."} earns 5 plus the bonus for "CO", so 6.
            /// </summary>
            private int addressScore(string[] address)
            {
                int score = 0;
                // Scoring goes through FromArray, so a multi-line street counts as one point for
                // Street1.
                PhysicalAddress phy = PhysicalAddress.FromArray(address);

                if (phy.City != null && phy.City != "")
                {
                    score = score + 1;
                }

                if (phy.Country != null && phy.Country != "")
                {
                    score = score + 1;
                }

                if (phy.PostalCode != null && phy.PostalCode != "")
                {
                    score = score + 1;
                }

                if (phy.State != null && phy.State != "")
                {
                    score = score + 1;
                }

                if(phy.Street1 != null && phy.Street1 != ""){
                    score = score + 1;
                }

                // The patterns are unanchored, so a state code anywhere inside longer state text
                // also earns the bonus.
                if (phy.State !="")
                {
                    string[] sStateAddr = {//0
                                              sStateAddress0_USA, 
                                              //1
                                              sStateAddress1_USA, 
                                              //2
                                              sStateAddress2_USA1, 
                                              //3
                                              sStateAddress2_USA2, 
                                              //4
                                              sStateAddress0_CANADA, 
                                              //5
                                              sStateAddress1_CANADA, 
                                              //6
                                              sStateAddress2_CANADA};

                    foreach (string pattern in sStateAddr)
                    {
                        if (Regex.IsMatch(phy.State,pattern))
                        {
                            score = score + 1;
                            break;
                        }
                    }
                }



                return score;
            }

            private string MatchAddressPattern(string sSource, string sPattern, int iPatternNum)
            {
                #region Method Level Variables
                string sAddress = "";
                #endregion
                #region Method Body
                try
                {
                    // IgnoreCase makes every pattern case-blind. ExplicitCapture only stops
                    // unnamed groups from capturing and does not change what matches.
                    Match match = Regex.Match(sSource, sPattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    // Indexes 0 to 2 are widened to whole lines: from the last line break, double
                    // space or tab before the hit, through the end of the line the hit ends on, or
                    // to the end of the text.
                    if (match.Length > 0 && iPatternNum <= 2)
                    {
                        int idxMatch = match.Index;
                        int idxMatchEnd = match.Index + match.Length;
                        int remStrLen = sSource.Length - idxMatchEnd;
                        // Searches only after the hit, so the line end found is the one closing
                        // the hit's last line.
                        int endOfLine = sSource.IndexOf(sEndOfLine, idxMatchEnd, remStrLen);
                        if (endOfLine == -1)
                        {
                            endOfLine = sSource.Length;
                        }

                        string sSourcePreceeding = sSource.Substring(0, idxMatch);
                        // The three separators are searched for in the text before the hit. The
                        // start taken is the latest of them and includes the separator itself,
                        // which later trimming removes.
                        int preLine = sSourcePreceeding.LastIndexOf(sEndOfLine, idxMatch, idxMatch);
                        int preMultiSpaces = sSourcePreceeding.LastIndexOf(sSpaces, idxMatch, idxMatch);
                        int preTab = sSourcePreceeding.LastIndexOf(sTab, idxMatch, idxMatch);

                        int largerIndex = -1;
                        // For example, a line break at 10, a double space at 25 and no tab give a
                        // start of 25.
                        largerIndex = findLargestIndex(preLine, preMultiSpaces, preTab);

                        // No separator before the hit means the address starts at the beginning of
                        // the text.
                        if (largerIndex == -1)
                        {
                            largerIndex = 0;
                        }

                        sAddress = sSource.Substring(largerIndex, endOfLine - largerIndex);

                        // The header is looked for relative to the widened start, not the hit.
                        checkForTitleAboveAddress(sSource, largerIndex);
                    }
                    // Indexes 3 and up return just the matched text, since their patterns already
                    // span the lines they need.
                    if (match.Length > 0 && iPatternNum >= 3)
                    {
                        sAddress = sSource.Substring(match.Index, match.Length);

                        checkForTitleAboveAddress(sSource, match.Index);
                    }
                }
                catch (Exception)
                {


                }
                #endregion
                #region Method Body - return
                // Returns "" when the pattern did not match or a step threw before the address was
                // taken.
                return sAddress;
                #endregion
            }

            // check for a biz name above the address
            private void checkForTitleAboveAddress(string sSource, int iStartOfAddress)
            {
                // Takes the line just above the address start as a possible business name and
                // stores it in asBizNameOverAddressTmp, or blanks that array when the line is
                // rejected. An exception is swallowed, leaving the array as the previous call left
                // it.
                try
                {
                    #region Initialize Method
                    int iStartOfBizName = 0;
                    string sBizNameOverAddress = "";
                    #endregion
                    #region Method Body - title check above address.
                    if (iStartOfAddress > 0)
                    {
                        int iPriorLine = -1;
                        // When the start is itself a CR or LF, as happens when MatchAddressPattern
                        // starts at a line break, the line above ends there; otherwise it ends at
                        // the last CRLF before the start.
                        if (sSource[iStartOfAddress] == '\r' || sSource[iStartOfAddress] == '\n')
                        {
                            iPriorLine = iStartOfAddress;
                        }
                        else
                        {
                            iPriorLine = sSource.Substring(0, iStartOfAddress).LastIndexOf(sEndOfLine);
                        }

                        if (iPriorLine > 0)
                        {
                            // The line above starts at the CRLF before it. For "John Doe\r\nACME
                            // Corp\r\n12 Oak St" with the start at 19, the prior line ends at 19,
                            // starts at 8, and reads "\r\nACME Corp", which is trimmed to "ACME
                            // Corp".
                            iStartOfBizName = sSource.Substring(0, iPriorLine).LastIndexOf(sEndOfLine);
                            sBizNameOverAddress = sSource.Substring(iStartOfBizName, iPriorLine - iStartOfBizName);
                        }
                    }

                    if (iStartOfBizName == -1)
                    {
                        iStartOfBizName = 0;
                    }

                    // With no earlier line break, the text from iStartOfBizName up to the address
                    // is used instead. An address at index 0 gives empty text, which is rejected
                    // below.
                    if (sBizNameOverAddress == "")
                    {
                        sBizNameOverAddress = sSource.Substring(iStartOfBizName, iStartOfAddress - iStartOfBizName);
                    }

                    sBizNameOverAddress = sBizNameOverAddress.Trim();

                    // Text containing a colon, parenthesis or slash is not taken as a header.
                    string sColon = @"(:|\(|\)|\/)";
                    Match bMatch = Regex.Match(sBizNameOverAddress, sColon);

                    int idxOfAddStart = iStartOfAddress - iStartOfBizName;
                    bool foundBizName = CheckForTitleInBizName(sBizNameOverAddress);

                    // Kept only when longer than three characters, free of those characters and
                    // not a job title. In the example above, the array becomes "ACME Corp", "8"
                    // and "11".
                    if (sBizNameOverAddress.Length > 3 && bMatch.Length < 1 && !foundBizName)
                    {
                        asBizNameOverAddressTmp[0] = sBizNameOverAddress;
                        asBizNameOverAddressTmp[1] = iStartOfBizName.ToString();
                        asBizNameOverAddressTmp[2] = idxOfAddStart.ToString();
                    }
                    else
                    {
                        asBizNameOverAddressTmp[0] = "";
                        asBizNameOverAddressTmp[1] = "";
                        asBizNameOverAddressTmp[2] = "";
                    }
                    #endregion
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Returns true at the first title pattern hit; any exception counts as no title.
            /// </summary>
            private bool CheckForTitleInBizName(string sSource)
            {
                bool bFound = false;
                try
                {
                    for (int i = 0; i < asTitlePatterns.Length; i++)
                    {
                        // No RegexOptions are passed, so matching is case-sensitive.
                        Match m = Regex.Match(sSource, asTitlePatterns[i]);
                        if (m.Length > 0)
                        {
                            bFound = true;
                            break;
                        }
                    }

                    return bFound;
                }
                catch {
                    return false;
                }

            }

            /// <summary>
            /// Normalises a candidate before dissection; if any step throws, the input comes back
            /// unchanged.
            /// </summary>
            private string doCleanAddress(string sAddress)
            {
                // save address off as we need a non-modified address if we error out.
                string sCleanAddress = sAddress;

                try
                {

                    int iRemovedChars = 0;

                    // if newline is found and preceeding character is not a carriage return - check for regex condition - 
                    Match match = Regex.Match(sAddress, sSpacePattern1);
                    // Only the first bare line feed gets a carriage return; later bare line feeds
                    // stay as they are.
                    if (match.Length > 0)
                    {
                        // insert a [CR] 
                        sAddress = sAddress.Insert(match.Index, "\r");
                    }

                    // find runs of spaces that are not next to a line break
                    Match match2 = Regex.Match(sAddress, sSpacePattern2);
                    // Each run of spaces keeps one space. The matches come from the string before
                    // any removal, so iRemovedChars shifts later match positions left by what was
                    // already removed.
                    if (match2.Length > 0)
                    {
                        // collapse the run to a single space
                        sAddress = sAddress.Remove(match2.Index, match2.Length -1);
                    }

                    // Example: in "12  Oak   St" the first run at 2 loses one space; the second
                    // run, found at 7, is removed at 6 and loses two, giving "12 Oak St".
                    while (match2.NextMatch().Length > 1)
                    {
                        iRemovedChars = iRemovedChars + (match2.Length - 1);
                        match2 = match2.NextMatch();
                        if (match2.Length > 0)
                        {
                            sAddress = sAddress.Remove(match2.Index - iRemovedChars, match2.Length - 1);
                        }
                    }

                    // Plus signs, the control character \x15, semicolons and question marks are
                    // removed everywhere in the candidate.
                    sAddress = sAddress.Replace("+", "");
                    sAddress = sAddress.Replace("\x15", "");
                    sAddress = sAddress.Replace(";", "");
                    sAddress = sAddress.Replace("?", "");

                    // replace double line breaks with a single line break
                    sAddress = sAddress.Replace("\r\n\r\n", sEndOfLine);
                    // The Replace just above works without overlap, so three CRLFs in a row become
                    // two, not one.
                    sAddress = sAddress.Trim();
                    
                    return sAddress;
                }
                catch (Exception)
                {
                    return sCleanAddress;
                }
            }

            /// <summary>
            /// Pass it a target string, it will identify the position of the state and break it into separate components.
            /// </summary>
            /// <param name="sSource">The string you want dissected.</param>
            /// <returns>A string array containing the split out components
            ///       <para>The first element (index 0) is aStreetBits.</para>
            ///       <para>The second element (index 1) is aCityBits.</para>
            ///       <para>The third element (index 2) is aStateBits.</para>
            ///       <para>The fourth element (index 3) is aPostalCodeBits.</para>
            ///       <para>The fifth element (index 4) is aCountryBits.</para>
            /// </returns>
            private string[] DissectAddress(string sSource)
            {
                // Parts are taken off the end in order: country, postal code, state, city, and
                // whatever remains is the street. Each step cuts sSource at the position it found.
                sSource = sSource.Trim();

                // Text without letters yields five empty parts.
                if (!Regex.IsMatch(sSource, @"[A-Za-z]"))
                {
                    return new string[] { "", "", "", "", "" };
                }

                // Assumption: The address that is passed is intact.
                try
                {
                    #region Class Variables
                    string[] asDissectedAddress = new string[] { "", "", "", "", "" };
                    int iCanadaSpecific = 0;
                    string sCanada = @"(C|c)anada|CANADA";

                    string sZipCheck1 = @"[0-9][0-9]\b";
                    string sZipCheck2 = @"[A-Z](?:\d|[OolB])\b";
                    string[] asZipCheck = new string[] { sZipCheck1, sZipCheck2 };

                    string sPostalCode1 = @"(?<!Box.*)[A-Z](?:\d|[OolB])[A-Z]\s{0,1}(-|)\s{0,1}(?:\d|[OolB])[A-Z](?:\d|[OolB])";
                    string sPostalCode2 = @"(?<!Box.*)\d{1,5}(-|)\d{0,4}";
                    string[] asPostalCode = new string[] { sPostalCode1, sPostalCode2 };

                    string sCity0 = @"\b[A-Z][A-Za-z]";
                    string sCity1 = @"\s[A-Z][a-z]{2,15}";
                    string sCity2 = @"\s[a-z][a-z]{2,15}";
                    string[] asCity = new string[] { sCity0, sCity1, sCity2 };

                    string[] asStateAddr_USA = new string[]{
                    //0
                    sStateAddress0_USA, 
                    //1
                    sStateAddress1_USA, 
                    //2
                    sStateAddress2_USA1, 
                    //3
                    sStateAddress2_USA2};

                    string[] asStateAddr_CANADA = new string[]{                    
                    //4
                    sStateAddress0_CANADA, 
                    //5
                    sStateAddress1_CANADA, 
                    //6
                    sStateAddress2_CANADA};

                    string sUSAName = @"((N|n)(E|e)(W|w)\s{1,2}(Y|y)(O|o)(R|r)(K|k))";
                    string removethis = @"\s{0,2}(\r\n|,|\t|•|¦|"")\s{0,2}[a-zA-Z]{1,15}(\.|)(\s[a-zA-Z]{1,15}(\.|)|)(\s[a-zA-Z]{1,15}(\.|)|)$";
                    string emailsign = @"(\s[a-zA-Z])|(\r\n)|,|\t|•|¦|""";
                    string checkstreetname = "[A-Z][a-z][a-z]";
                    string[] asStreet = new string[] { sUSAName, removethis, emailsign, checkstreetname };

                    int pos_State = -1;
                    int pos_Zip = -1;
                    int pos_City = -1;
                    int pos_Country = -1;
                    #endregion
                    #region Method Level Variables
                    int iStartChar = 0;
                    #endregion

                    // Despite its name, this window holds the last 15, 18 or 20 characters,
                    // depending on the step.
                    string s20LastBits = ""; // the last characters, used for country, state and postal code processing
                    
                    // check for the country name first
                    Match matCA = Regex.Match(sSource, sCanada, RegexOptions.IgnoreCase);
                    // A Canada name anywhere is cut out and marks the address as Canadian. That
                    // later forces the country to "Canada" and selects the Canadian postal-code
                    // repair.
                    if (matCA.Length > 0)
                    {
                        sSource = sSource.Remove(matCA.Index, matCA.Length);
                        iCanadaSpecific = 1;
                    }

                    // The country and postal code are looked for in the last 15 characters only;
                    // iStartChar maps window positions back to sSource.
                    if (sSource.Length > 15)
                    {
                        iStartChar = (sSource.Length - 15);
                        s20LastBits = sSource.Substring(iStartChar, 15);
                    }
                    else
                    {
                        s20LastBits = sSource;
                    }

                    // Country Check - whatever follows the postal code
                    for (int iZipCheck = 0; iZipCheck < asZipCheck.Length; iZipCheck++)
                    {
                        // The first check finds the last two digits ending a word, the end of a
                        // zip. The second finds a letter and a digit-like character ending a word,
                        // the end of a Canadian code, and marks Canada. Whatever follows those two
                        // characters, without commas and periods, is the country; "Boulder CO
                        // 80302 USA" ends its zip at "02", so " USA" becomes "USA".
                        Match match = Regex.Match(s20LastBits, asZipCheck[iZipCheck], RegexOptions.RightToLeft);
                        if (match.Length > 0)
                        {
                            if (iZipCheck == 1)
                            {
                                iCanadaSpecific = 1;
                            }

                            pos_Country = iStartChar + match.Index + 2;
                            string sLastStringSeg = sSource.Substring(pos_Country, sSource.Length - pos_Country);
                            sLastStringSeg = sLastStringSeg.Replace(",", "");
                            sLastStringSeg = sLastStringSeg.Replace(".", "");

                            if (iCanadaSpecific == 1)
                            {
                                sLastStringSeg = "Canada";
                            }

                            // A tail that is really a US state code is not kept as the country.
                            if (!Regex.IsMatch(sLastStringSeg, sStateAddress0_USA))
                            {
                                asDissectedAddress[4] = sLastStringSeg.Trim();
                            }

                            break; // for iZipCheck = {0, 1}
                        }
                        else
                        {
                            // When a check misses, nothing is cut; a later hit replaces these
                            // values before the break.
                            pos_Country = sSource.Length;
                            asDissectedAddress[4] = "";
                        }
                    }

                    // Country text is removed before the postal code is looked for.
                    sSource = sSource.Substring(0, pos_Country);

                    iStartChar = 0;
                    if (sSource.Length > 15)
                    {
                        iStartChar = (sSource.Length - 15);
                        s20LastBits = sSource.Substring(iStartChar, 15);
                    }
                    else
                    {
                        s20LastBits = sSource;
                    }

                    // repair spaces inside the postal code
                    if (iCanadaSpecific == 0)
                    {
                        if (sSource != "")
                        {
                            string[] asFixedUSA = fixSpaces(sSource, iStartChar, s20LastBits);
                            sSource = asFixedUSA[0];
                            s20LastBits = asFixedUSA[1];
                        }
                    }
                    else if (iCanadaSpecific == 1)
                    {
                        string[] asFixedCanada = fixSpacesCanadianZipCodes(sSource, iStartChar, s20LastBits);
                        sSource = asFixedCanada[0];
                        s20LastBits = asFixedCanada[1];
                    }

                    // Postal Code Check
                    for (int iZipCheck = 0; iZipCheck < asPostalCode.Length; iZipCheck++)
                    {

                        // The last postal-code-like text in the window is located with IndexOf in
                        // sSource, and everything from there on, without commas, becomes the
                        // postal code. Both patterns skip text after "Box" on the same line, so a
                        // box number is not taken for it.
                        Match match = Regex.Match(s20LastBits, asPostalCode[iZipCheck], RegexOptions.RightToLeft);
                        if (match.Length > 0)
                        {
                            pos_Zip = sSource.IndexOf(match.ToString());
                            string sLastStringSeg = sSource.Substring(pos_Zip, sSource.Length - pos_Zip);
                            sLastStringSeg = sLastStringSeg.Replace(",", "");
                            asDissectedAddress[3] = sLastStringSeg.Trim();

                            break; // for iZipCheck = {0, 1}
                        }
                        else
                        {
                            pos_Zip = sSource.Length;
                            asDissectedAddress[3] = "";
                        }
                    }

                    // Length limits: over 10 characters is dropped, 9 or 10 need a dash, and a US
                    // code over 5 needs a dash. "80302-1234" (10) is kept, "803021234" (9, no
                    // dash) is dropped, and a Canadian "K1A0B1" (6) is kept. The text is cut from
                    // sSource either way.
                    if (asDissectedAddress[3].Length > 10)
                    {
                        asDissectedAddress[3] = "";
                    }
                    else if (asDissectedAddress[3].Length > 8 && !asDissectedAddress[3].Contains("-"))
                    {
                        asDissectedAddress[3] = "";
                    }
                    else if (iCanadaSpecific == 0 && asDissectedAddress[3].Length > 5 && !asDissectedAddress[3].Contains("-"))
                    {
                        asDissectedAddress[3] = "";
                    }
                    sSource = sSource.Substring(0, pos_Zip);

                    // Added this code to try and take care of picking up false states that belong to an address
                    sSource = CheckLastFewChars(sSource, 0);

                    iStartChar = 0;
                    // The state is looked for in the last 18 characters.
                    if (sSource.Length > 18)
                    {
                        iStartChar = (sSource.Length - 18);
                        s20LastBits = sSource.Substring(iStartChar, 18);
                    }
                    else
                    {
                        s20LastBits = sSource;
                    }

                    // Join a state abbreviation whose letters were split by a space (i.e.   N Y)
                    Match match5 = Regex.Match(s20LastBits, @"\b[A-Z] [A-Z]\b");
                    if (match5.Length > 0)
                    {
                        s20LastBits = s20LastBits.Remove(match5.Index+1, 1);
                    } 

                    // US lists come first, then the Canadian lists, then the city patterns; the
                    // first list that yields a state stops the search. With the city patterns, the
                    // last capitalised word and everything after it become the state.
                    foreach (string[] pArray in new List<string[]> { asStateAddr_USA, asStateAddr_CANADA, asCity })
                    {
                        // State Check
                        for (int iStateCheck = 0; iStateCheck < pArray.Length; iStateCheck++ )
                        {
                            // RightToLeft finds the last occurrence in the window, the one nearest
                            // the postal code.
                            Match match = Regex.Match(s20LastBits, pArray[iStateCheck], RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
                            if (match.Length > 0)
                            {
                                if (pArray == asStateAddr_CANADA)
                                {
                                    iCanadaSpecific = 1;
                                }

                                int posInString = match.Index;

                                pos_State = iStartChar + posInString;

                                string sLastStringSeg = sSource.Substring(pos_State, sSource.Length - pos_State);

                                sLastStringSeg = sLastStringSeg.Replace(".", "");
                                sLastStringSeg = sLastStringSeg.Replace(",", "");

                                // For indexes 1 and 2 of whichever list is being tried, the tail
                                // is upper-cased before CaseParser.setCase.
                                if (iStateCheck == 1 || iStateCheck == 2)
                                {
                                    sLastStringSeg = sLastStringSeg.ToUpper();
                                }

                                sLastStringSeg = sLastStringSeg.Trim();

                                sLastStringSeg = CaseParser.setCase(sLastStringSeg, enumCardField.STATE_ADDRESS);

                                // From the state lists, the stored state is the raw matched text;
                                // the cased tail is stored only on the city-pattern path.
                                if (pArray == asStateAddr_CANADA || pArray == asStateAddr_USA)
                                {
                                    asDissectedAddress[2] = match.ToString();
                                }
                                else
                                {
                                    asDissectedAddress[2] = sLastStringSeg.Trim();
                                }

                                break; // for iStateCheck
                            }
                            else
                            {
                                // A miss leaves nothing to cut.
                                pos_State = sSource.Length;
                                asDissectedAddress[2] = "";
                            }
                        }

                        if (asDissectedAddress[2] != "")
                        {
                            break;
                        }
                    }

                    // Everything from the state on is cut off; flag 1 also drops commas from the
                    // last four characters.
                    sSource = sSource.Substring(0, pos_State);
                    sSource = CheckLastFewChars(sSource, 1);

                    // A remainder with exactly one space, and none of the characters in the range
                    // from comma to slash (comma, hyphen, period, slash), is taken whole as the
                    // city, leaving no street; "Fort Collins" is one example.
                    if (sSource.Split(new char[] { ' ' }).Length == 2 && !Regex.IsMatch(sSource, @"[,-/]"))
                    {
                        pos_City = 0;
                        asDissectedAddress[1] = sSource.Trim();
                    }
                    else
                    {
                        // Otherwise the city start is found with these patterns in order, each
                        // searched from the right: the literal New York; a separator followed by
                        // one to three words at the end; the last space before a letter, or a
                        // separator; and a capital followed by two lowercase letters.
                        for (int iCityCheck = 0; iCityCheck < asStreet.Length; iCityCheck++)
                        {
                            Match match = Regex.Match(sSource, asStreet[iCityCheck], RegexOptions.RightToLeft);
                            if (match.Length > 0)
                            {

                                pos_City = match.Index;
                                if (iCityCheck == 1 || iCityCheck == 2)
                                {
                                    // Patterns 1 and 2 hit on the separator itself, so the city
                                    // starts one character later. For "12 Oak St, Boulder", the
                                    // hit ", Boulder" is at 9, the city starts at 10 and is
                                    // trimmed to "Boulder", and "12 Oak St," stays for the street
                                    // until CheckLastFewChars drops the comma.
                                    pos_City = pos_City + 1;
                                }

                                // Code for cleaning away a trailing '.' which is a residue of cleaning up.
                                string sLastStringSeg = sSource.Substring(pos_City, sSource.Length - pos_City);

                                // A trailing period is dropped when the city text has more than
                                // two characters.
                                if (sLastStringSeg.Length > 2)
                                {
                                    string endchar = sLastStringSeg.Substring(sLastStringSeg.Length - 1, 1);

                                    if (endchar == ".")
                                    {
                                        sLastStringSeg = sLastStringSeg.Substring(0, (sLastStringSeg.Length - 1));
                                    }
                                }
                                
                                sLastStringSeg = sLastStringSeg.Replace("•", "");
                                sLastStringSeg = sLastStringSeg.Replace("¦", "");
                                
                                sLastStringSeg = CaseParser.setCase(sLastStringSeg, enumCardField.CITY_ADDRESS);

                                asDissectedAddress[1] = sLastStringSeg.Trim();

                                break; // for iCityCheck
                            }
                            else
                            {
                                // A miss leaves nothing to cut.
                                pos_City = sSource.Length;
                                asDissectedAddress[1] = "";
                            }
                        }
                    }

                    // What remains in front of the city is the street.
                    sSource = sSource.Substring(0, pos_City);

                    // Street Address (Remaining Portion after sucessful parsing of Zip, State, City)
                    sSource = CaseParser.setCase(sSource, enumCardField.STREET_ADDRESS);

                    // clean trailing spaces / newlines and commas
                    sSource = CheckLastFewChars(sSource, 1);

                    //last character patch for '/'
                    if (sSource.Length > 2)
                    {
                        string endchar2 = sSource.Substring(sSource.Length - 1, 1);

                        if (endchar2 == "/")
                        {
                            sSource = sSource.Substring(0, (sSource.Length - 1));
                        }
                    }
                    
                    asDissectedAddress[0] = sSource;

                    // With a state but no country, "Canada" is assumed when flagged; otherwise
                    // "U.S.A." is used when the state matches a US pattern case-sensitively.
                    if (asDissectedAddress[4] == "" && asDissectedAddress[2] != "")
                    {
                        if (iCanadaSpecific == 1)
                        {
                            asDissectedAddress[4] = "Canada";
                        }
                        else
                        {
                            foreach (string stateP in asStateAddr_USA)
                            {
                                if (Regex.IsMatch(asDissectedAddress[2],stateP))
                                {
                                    asDissectedAddress[4] = "U.S.A.";
                                    break;
                                }
                            }
                        }
                    }

                    // A postal code found with nothing else is dropped, so a lone number never
                    // forms an address.
                    if (asDissectedAddress[0] == "" && asDissectedAddress[1] == ""
                        && asDissectedAddress[2] == "" && asDissectedAddress[3] != "" && asDissectedAddress[4] == "")
                    {
                        asDissectedAddress[3] = "";
                    }

                    return asDissectedAddress;
                }
                catch (Exception)
                {
                    // Any exception yields five empty parts.
                    return new string[] { "", "", "", "", "" };
                }
            }

            /// <summary>
            /// Cleans only the last four characters: CRLF pairs, bullets and broken bars go, and
            /// commas too when iCommaFlag is 1, then the whole string is trimmed. Strings of four
            /// characters or fewer come back untouched, not even trimmed.
            /// </summary>
            private string CheckLastFewChars(string sSource, int iCommaFlag)
            {
                string TmpsSource = sSource; // So we can Specify the same String particularly Source Params with the same Name in the Method Signature
                try
                {
                    if (sSource.Length > 4)
                    {
                        // Example: "12 Oak St,\r\n" with flag 1 has the tail "t,\r\n", which is
                        // reduced to "t", giving "12 Oak St".
                        string last3 = sSource.Substring(sSource.Length - 4, 4);
                        sSource = sSource.Remove(sSource.Length - 4, 4);
                        last3 = last3.Replace(sEndOfLine, "");
                        if (iCommaFlag == 1)
                        {
                            last3 = last3.Replace(",", "");
                        }
                        last3 = last3.Replace("•", "");
                        last3 = last3.Replace("¦", "");
                        sSource = sSource + last3;
                        sSource = sSource.Trim();
                    }

                    return sSource;
                }
                catch (Exception)
                {
                    // On failure the input is returned.
                    return TmpsSource;
                }
            }

            /// <summary>
            /// Canadian postal-code repair: finds the third capital letter from the end and moves
            /// every space from there on to the end of the string. In "Ottawa Ontario K1A 0B1", the
            /// capitals from the right are B, A and K, so from K the tail "K1A 0B1" becomes "K1A0B1
            /// ".
            /// </summary>
            private string[] fixSpacesCanadianZipCodes(string sSource, int iIndexLast20Chars, string sAddress)
            {
                string TmpsSource = sSource;
                string TmpsAddress = sAddress;

                string[] sSourceNAddress = { "", "" };

                /*
                 What we are doing here is extracting characters until a non letter/number pops up
                 From the very last char until the second last non letter/number pops up
                 from the second last until the third last        
                */

                string capital = "[A-Z]";
                string checkSource = sSource;

                int removestart = 0;

                string sWhiteSpace = " ";


                try
                {
                    // Each search runs only on the text before the previous hit. When fewer than
                    // three capitals exist, a failed match has Index 0, so the tail covers the
                    // whole string.
                    for (int LastLetterNumber = 0; LastLetterNumber < 3; LastLetterNumber++)
                    {
                        Match m = Regex.Match(checkSource, capital, RegexOptions.RightToLeft);

                        checkSource = sSource.Substring(0, m.Index);
                        removestart = m.Index;
                    }
                    string sText = sSource.Substring(removestart, sSource.Length - removestart);

                    // Each pass removes the first space and appends one; once only trailing spaces
                    // remain, a pass leaves the text unchanged.
                    for (int count = 0; count < sText.Length; count++)
                    {
                        Match m = Regex.Match(sText, sWhiteSpace);
                        if (m.Length > 0)
                        {
                            sText = sText.Remove(m.Index, 1);
                            sText = sText + " ";
                        }
                    }
                    sSource = sSource.Substring(0, removestart);
                    sSource = sSource + sText;

                    // The returned window is the last 20 characters. A result shorter than 20
                    // makes Substring throw, and the catch returns both inputs unchanged.
                    sAddress = sSource.Substring(sSource.Length - 20, 20);

                    sSourceNAddress[0] = sSource;
                    sSourceNAddress[1] = sAddress;

                    return sSourceNAddress;
                }
                catch (Exception)
                {

                    sSourceNAddress[0] = TmpsSource;
                    sSourceNAddress[1] = TmpsAddress;

                    return sSourceNAddress;
                }
            }

            /// <summary>
            /// This method spruces up the last chars of the card's mailing address by detecting spaces inside the zip code and removing them
            /// </summary>
            /// <param name="sSource">Full string where string to be processed apperas towards the end</param>
            /// <param name="iIndexLast20Chars">Index of the starting char in the source, of the last chars string to be processed</param>
            /// <param name="sAddress">string that contains the last chars of the card, need to be modified if spaces present</param>
            /// <returns>This method returns an array of strings where the source string and mailing address strings are transfered</returns>
            private string[] fixSpaces(string sSource, int iIndexLast20Chars, string sAddress)
            {
                string TmpsSource = sSource;
                string TmpsAddress = sAddress;

                string[] sSourceNAddress = { "", "" };

                string findSpace3 = @"\d\s+\d";
                string checkforNumber = @"[a-zA-Z]\d";
                string[] regex = new string[] { findSpace3, checkforNumber };
                try
                {
                    // US postal-code repair, applied only to windows longer than three characters.
                    // A three-character window slides along the tail. In the first pass, a digit,
                    // whitespace, digit group loses its space; in the second, a letter directly
                    // before a digit gets a space between them.
                    if (sAddress.Length > 3)
                    {
                        string findzipcode = sAddress.Substring(0, 3);
                        int insertpos = 0;
                        for (int i = 0; i < sAddress.Length; i++)
                        {
                            Match match = Regex.Match(findzipcode, regex[0]);
                            if (match.Length > 0)
                            {
                                // Removes match.Length - 2 characters starting at insertpos +
                                // match.Length - 2. For a three-character hit at the window start,
                                // that is the single space at insertpos + 1. Example: window "8 0"
                                // in "enver CO 8 0202" at insertpos 9 gives "enver CO 80202".
                                sAddress = sAddress.Remove(insertpos + (match.Length) - 2, match.Length - 2);
                                // After each change, sSource is rebuilt as its text before
                                // iIndexLast20Chars plus the edited window, so "Denver CO 8 0202"
                                // becomes "Denver CO 80202".
                                sSource = sSource.Remove(iIndexLast20Chars, sSource.Length - iIndexLast20Chars);
                                sSource = sSource.Insert(sSource.Length, sAddress);
                            }

                            // Stops once the window reaches the last three characters of the
                            // possibly shortened text.
                            if (insertpos >= sAddress.Length - 3)
                            {
                                break;
                            }
                            else
                            {
                                findzipcode = sAddress.Substring(i + 1, 3);
                                insertpos = insertpos + 1;
                            }
                        }

                        findzipcode = sAddress.Substring(0, 3);
                        insertpos = 0;
                        for (int i = 0; i < sAddress.Length; i++)
                        {
                            Match match = Regex.Match(findzipcode, regex[1]);
                            if (match.Length > 0)
                            {
                                // Inserts at insertpos plus the hit length. Window "CO8" in
                                // "CO80302" at insertpos p hits "O8" at offset 1, so the space
                                // goes in at p + 2, before the "8", giving "CO 80302".
                                sAddress = sAddress.Insert(insertpos + match.Length, " ");
                                sSource = sSource.Remove(iIndexLast20Chars, sSource.Length - iIndexLast20Chars);
                                sSource = sSource.Insert(sSource.Length, sAddress);
                            }

                            if (insertpos >= sAddress.Length - 3)
                            {
                                break;
                            }
                            else
                            {
                                findzipcode = sAddress.Substring(i + 1, 3);
                                insertpos = insertpos + 1;
                            }
                        }
                    }

                    sSourceNAddress[0] = sSource;
                    sSourceNAddress[1] = sAddress;

                    return sSourceNAddress;

                }
                catch (Exception)
                {
                    // On failure both inputs come back unchanged.
                    sSourceNAddress[0] = TmpsSource;
                    sSourceNAddress[1] = TmpsAddress;

                    return sSourceNAddress;
                }
            }

            private string LookForShortAddress(string sSource)
            {

                string sShortAddress = "";

                try
                {
                    // Tries the short patterns in order with IgnoreCase. The first hit is widened
                    // to whole lines the same way MatchAddressPattern widens indexes 0 to 2, the
                    // header check runs at that start, and the search stops. Returns "" when
                    // nothing matches or a step throws before the address is taken.
                    for (int i = 0; i < asShortAddressPatterns.Length; i++)
                    {
                        Match match = Regex.Match(sSource, asShortAddressPatterns[i], RegexOptions.IgnoreCase);
                        if (match.Length > 0)
                        {
                            if (Regex.IsMatch(sSource, asShortAddressPatterns[i], RegexOptions.IgnoreCase))
                            {
                                int idxMatch = match.Index;
                                int idxMatchEnd = match.Index + match.Length;
                                int remStrLen = sSource.Length - idxMatchEnd;
                                int endOfLine = sSource.IndexOf(sEndOfLine, idxMatchEnd, remStrLen);
                                if (endOfLine == -1)
                                {
                                    endOfLine = sSource.Length;
                                }
                                string sSourcePreceeding = sSource.Substring(0, idxMatch);
                                int preLine = sSourcePreceeding.LastIndexOf(sEndOfLine, idxMatch, idxMatch);
                                int preMultiSpaces = sSourcePreceeding.LastIndexOf(sSpaces, idxMatch, idxMatch);
                                int preTab = sSourcePreceeding.LastIndexOf(sTab, idxMatch, idxMatch);

                                int largerIndex = -1;
                                largerIndex = findLargestIndex(preLine, preMultiSpaces, preTab);


                                if (largerIndex == -1)
                                {
                                    largerIndex = 0;
                                }

                                checkForTitleAboveAddress(sSource, largerIndex);

                                sShortAddress = sSource.Substring(largerIndex, endOfLine - largerIndex);

                                break;
                            }
                        }
                    }
                    return sShortAddress;
                }
                catch (Exception)
                {
                    return sShortAddress;
                }
            }

            private int findLargestIndex(int iIndexofPreLineBreak, int iIndexofMultipleSpaces, int iIndexofTab)
            {
                try
                {
                    // Picks the largest of the three positions, which is the separator closest
                    // before the hit; all three missing gives -1.
                    int greatestindex = iIndexofPreLineBreak;

                    if (iIndexofMultipleSpaces > iIndexofPreLineBreak)
                    {
                        greatestindex = iIndexofMultipleSpaces;
                    }

                    if (iIndexofTab > greatestindex)
                    {
                        greatestindex = iIndexofTab;
                    }

                    return greatestindex;
                }
                catch (Exception)
                {
                    return -1;
                }
            }

            private NeatBusinessCardAddressParser.PhysicalAddress AddressPostProcessing(NeatBusinessCardAddressParser.PhysicalAddress result)
            {
                // City, country, postal code and state keep only letters, digits, spaces, commas,
                // periods, apostrophes, hyphens and ampersands. Street lines also keep slash,
                // backslash, colon, semicolon, at sign and hash.
                string removeExtraChars = @"[^,.'\-&A-Za-z0-9 ]";
                string removeExtraCharsForAddress = @"[^,.'&\-/\\:;@#A-Za-z0-9 ]";

                // remove extra chars from all address fields
                if (result.City != null)
                {
                    result.City = Regex.Replace(result.City, removeExtraChars, "").Trim();
                }
                if (result.Country != null)
                {
                    result.Country = Regex.Replace(result.Country, removeExtraChars, "").Trim();
                }
                if (result.PostalCode != null)
                {
                    result.PostalCode = Regex.Replace(result.PostalCode, removeExtraChars, "").Trim();
                }
                if (result.State != null)
                {
                    result.State = Regex.Replace(result.State, removeExtraChars, "").Trim();
                }
                if (result.Street1 != null)
                {
                    result.Street1 = Regex.Replace(result.Street1, removeExtraCharsForAddress, "").Trim();
                }
                if (result.Street2 != null)
                {
                    result.Street2 = Regex.Replace(result.Street2, removeExtraCharsForAddress, "").Trim();
                }

                // check both street lines for letters
                if (result.Street1 != null && !Regex.IsMatch(result.Street1, @"[A-Za-z]"))
                {
                    // A first street line without letters absorbs a second line that has them:
                    // "1200" and "Main St" become "1200 Main St", and Street2 is emptied.
                    // Otherwise the first line is blanked.
                    if (result.Street2 != null && result.Street2 != "" && Regex.IsMatch(result.Street2, @"[A-Za-z]"))
                    {
                        // swap out
                        result.Street1 = result.Street1 + " " + result.Street2.Trim();
                        result.Street2 = "";
                    }
                    else
                    {
                        result.Street1 = "";
                    }
                }
                if (result.Street2 != null && !Regex.IsMatch(result.Street2, @"[A-Za-z]"))
                {
                    // A second line without letters is appended to a first line that has letters,
                    // so "Oak St" and "400" give "Oak St 400"; otherwise the second line is
                    // blanked.
                    if (result.Street1 != null && result.Street1 != "" && Regex.IsMatch(result.Street1, @"[A-Za-z]"))
                    {
                        // swap out
                        result.Street1 = result.Street1 + " " + result.Street2.Trim();
                        result.Street2 = "";
                    }
                    else
                    {
                        result.Street2 = "";
                    }
                }

                // remove non-alphanumeric from state
                if (Regex.Matches(result.State, @"[A-Za-z]").Count == 2)
                {
                    // A state with exactly two letters loses everything else, so "N.Y." becomes
                    // "NY"; longer names keep their spaces.
                    result.State = Regex.Replace(result.State, @"[^A-Za-z]", "");
                }

                // remove trailing punctuation
                if (result.Street1 != null)
                {
                    // Strips a trailing run of non-alphanumeric characters after the last letter
                    // or digit, so "12 Oak St.," becomes "12 Oak St".
                    result.Street1 = Regex.Replace(result.Street1, @"(?<=[A-Za-z0-9]\s*)([^A-Za-z0-9]\s*)+$", "");
                }
                if (result.Street2 != null)
                {
                    result.Street2 = Regex.Replace(result.Street2, @"(?<=[A-Za-z0-9]\s*)([^A-Za-z0-9]\s*)+$", "");
                }

                // normalize country
                string countryRegEx_USA = @"\b(AMERICA|USA|U.S.A.|STATES|USA)\b";

                // Case-sensitive: country text containing uppercase AMERICA, USA, STATES or the
                // dotted form becomes "U.S.A.", for example "UNITED STATES".
                if (Regex.IsMatch(result.Country, countryRegEx_USA))
                {
                    result.Country = "U.S.A.";
                }

                // Restores the spacing and capitalisation of multi-word state and province names.
                result.State = fixMultiWordStates(result.State);
                return result;
            }

            private string fixMultiWordStates( string input )
            {
                // Compares with all spaces removed and case ignored. Each list name is used as an
                // unanchored pattern, so the first name contained anywhere in the input wins; "NEW
                // YORK" becomes "New York".
                foreach (string state in getMultiWordStates())
                {
                    if (Regex.IsMatch(input.Replace(" ", ""),
                        state.Replace(" ", ""),
                        RegexOptions.IgnoreCase))
                    {
                        return state;
                    }
                }

                // Input without a multi-word name comes back unchanged.
                return input;
            }

            private List<string> getMultiWordStates()
            {
                // A new list is built on every call.
                return new List<string> { "American Samoa", "District Of Columbia", "Marshall Islands", "New Hampshire", 
                "New Jersey", "New Mexico", "New York", "North Dakota", "South Dakota", "North Carolina", "South Carolina", 
                "Mariana Islands", "Puerto Rico", "Rhode Island", "West Virginia", "British Columbia", "New Brunswick", 
                "Newfoundland And Labrador", "Northwest Territories", "Nova Scotia", "Prince Edward Island" };
            }

            /// <summary>
            /// Blanks out the detected address in the source text.
            /// </summary>
            /// <param name="sTheSource">The source text</param>
            /// <returns>The source text with the address whited out</returns>
            private string Whiteout(string sTheSource)
            {
                string TmpsTheSource = sTheSource;

                try
                {
                    string sReturnString = "";
                    string sWhiteOut = "";
                    sReturnString = sTheSource;

                    // Every occurrence of the raw winning candidate is replaced by the same number
                    // of spaces, so the rest of the text keeps its positions. With no candidate,
                    // nothing is blanked.
                    if (sAddressBeforeCleaning.Length > 0)
                    {
                        for (int i = 0; i < sAddressBeforeCleaning.Length; i++)
                        {
                            sWhiteOut = sWhiteOut + " ";
                        }
                        sReturnString = sReturnString.Replace(sAddressBeforeCleaning, sWhiteOut);
                    }
                    // remove any "Mailing Address:" label.
                    sReturnString = sReturnString.Replace("Mailing Address:", "");
                    #region Code to Remove Zip after primary Address was whiten
                    // Code to Remove Zip after primary Address was whiten
                    // mostly to prevent detected domains as zips in the windows addresses
                    List<string> pat = new List<string>();
                    pat.Add(sShortAddressPat50);
                    pat.Add(sShortAddressPat51);
                    pat.Add(sShortAddressPat52);
                    pat.Add(sShortAddressPat53);

                    string stateCheck = @"\b(MD|ON|IN|CO|MA|MS|MP|SC|SD|VA)\b";

                    foreach (string str in pat)
                    {
                        Match m = Regex.Match(sTheSource, str, RegexOptions.IgnoreCase);

                        if (m.Length > 0 && !Regex.IsMatch(sTheSource, stateCheck, RegexOptions.IgnoreCase))
                        {
                            sTheSource = sTheSource.Replace(m.ToString(), "");
                        }
                    }
                    #endregion

                    return sReturnString;
                }
                catch (Exception)
                {

                    // On failure the text comes back unchanged.
                    return TmpsTheSource;
                }
            }

        #endregion
    }
}
