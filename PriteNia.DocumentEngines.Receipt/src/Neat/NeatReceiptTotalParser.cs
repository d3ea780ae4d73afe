/*
 * Extracts a receipt's total and subtotal from OCR text by running several regex-driven strategies
 * and choosing among the amounts they propose. Parse calls ParseTotal and then ParseSubTotal.
 * ParseTotal runs every strategy returned by GetStrategies and drops each zero or throwing result.
 * Most strategies send label matches through findTotalTokens and parseAmount, while the cluster
 * and any-number strategies scan bare numbers. The winner is a value that class-1 strategies agree
 * on in AnalyzeTotals, or failing that the lowest badness score. The expense category and payment
 * type fields decide which pattern sets and strategies run, and Parse restores the by-reference
 * text that both parse steps overwrite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using ElmeRen.SPI.Core.MathLib;

namespace PriteNia.DocumentEngines.Receipt.Neat
    {
    /// <summary>
    /// All patterns are constants or static arrays, and each call builds its candidate lists
    /// afresh, so an instance carries only the expense category and payment type from one Parse
    /// call to the next.
    /// </summary>
    public class NeatReceiptTotalParser : ReceiptTotalParserBase<INeatReceiptTotalField>, INeatReceiptTotalParser
        {
        #region Constants
        /// <summary>
        /// Ceiling for amounts. findTotalTokens keeps a candidate whose value is at most 10000, but
        /// isValidTotal requires an absolute value strictly below it, so exactly 10000 can be found
        /// yet is not valid in the badness passes.
        /// </summary>
        private const int MAX_AMOUNT = 10000;

        // if it is not a date
        // any 1-3 digits followed by "." followed by 2 digits
        private const string sRegularNumber = @"(\s|^)\d{1,3}\.\d{2}(\s|$)";
        /// <summary>
        /// Integer fallback in parseAmount: 1-4 digits bounded by whitespace or edges, with no
        /// later digit, '%', DAY or MINIMUM on the line and no APPROVAL before it. In '12 30' only
        /// '30' qualifies, because '12' is followed by another digit.
        /// </summary>
        private const string sWholeNumberPattern = @"(?<!APPROVAL.*)(\s|^)\d{1,4}(\s|$)(?!.*\d{1,})(?!.*%)(?!.*DAY)(?!.*MINIMUM)";

        //My additions
        private const string sDEBIT1 = @"(?<![A-Z].*)(((C|)CARD(-|\s{0,2})|)|)DEBIT\s{0,2}(PAYMENT|)(?!.*([A-Z]|\*))(?!.*\d{4,})";
        /// <summary>
        /// Same as the pattern above, but the optional trailing word is a TOTAL in which 1, T and
        /// L, and 0 and O, are interchangeable.
        /// </summary>
        private const string sDEBIT2 = @"(?<![A-Z].*)(((C|)CARD(-|\s{0,2})|)|)DEBIT\s{0,2}([1TL][0O][1TL]AL|)(?!.*([A-Z]|\*))(?!.*\d{4,})";

        /// <summary>
        /// Card tender label that must open its line, with an optional CARD or CCARD prefix and an
        /// optional TEND or TENDERED suffix, under the same trailing refusals as the debit labels.
        /// </summary>
        private const string sVISA = @"(?<![A-Z].*)((C|)CARD(-|\s{0,2})|)VISA( TEND|)( TENDERED|)(?!.*([A-Z]|\*))(?!.*\d{4,})";
        /// <summary>
        /// The same layout as the pattern above, with an optional middle word in the card name.
        /// </summary>
        private const string sMCARD = @"(?<![A-Z].*)((C|)CARD(-|\s{0,2})|)M(ASTER|)CARD( TEND|)( TENDERED|)(?!.*([A-Z]|\*))(?!.*\d{4,})";
        private const string sDISCOVER = @"(?<![A-Z].*)((C|)CARD(-|\s{0,2})|)DISCOVER|NOVUS( TEND|)( TENDERED|)(?!.*([A-Z]|\*))(?!.*\d{4,})";
        /// <summary>
        /// The same line rules, accepting an AX abbreviation with or without CARD, the full card
        /// name, and optional CARD and TEND or TENDERED suffixes.
        /// </summary>
        private const string sAMEX = @"(?<![A-Z].*)((C|)CARD(-|\s{0,2})AX|AX CARD|AMEX|AMERICAN EXPRESS)( CARD|)( TEND|)( TENDERED|)(?!.*([A-Z]|\*))(?!.*\d{4,})";

        //Transportation Train patterns
        private const string sTrainNumberPattern0 = @"(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s|^)((\d{1,3},\d{3})|(\d{1,6}))\.\d{1,2}(\s|$)";
        /// <summary>
        /// The same rules, with '-' as the decimal mark, e.g. '12-50'.
        /// </summary>
        private const string sTrainNumberPattern1 = @"(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s|^)((\d{1,3},\d{3})|(\d{1,6}))-\d{1,2}(\s|$)";
        /// <summary>
        /// The same rules, with '_' as the decimal mark.
        /// </summary>
        private const string sTrainNumberPattern2 = @"(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s|^)((\d{1,3},\d{3})|(\d{1,6}))_\d{1,2}(\s|$)";
        /// <summary>
        /// The same rules for a whole thousands group such as '1,250'.
        /// </summary>
        private const string sTrainNumberPattern3 = @"(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s|^)\d{1,3},\d{3}(\s|$)";
        /// <summary>
        /// The same rules, with ',' as the decimal mark, e.g. '12,50'.
        /// </summary>
        private const string sTrainNumberPattern4 = @"(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s|^)((\d{1,3},\d{3})|(\d{1,6})),\d{1,2}(\s|$)";
        /// <summary>
        /// Lets single spaces sit inside the digits and around the decimal mark, and excludes fewer
        /// words than the plain patterns.
        /// </summary>
        private const string sTrainNumberPattern_WITH_SPACES_0 = @"(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s|^)(((\d(\s|)){1,3},(\d(\s|)){3})|((\d(\s|)){1,6}))\.\s{0,1}\d\s{0,1}\d{0,1}(\s|$)";

        //Air Ticket Patterns
        private const string sAirTicketPattern1 = @"(([L,I,U,J]S[D,B,8,O,0]|SD|SC)\s{0,4}((\d{1},\d{3})|(\d{1,4}))\.\d{1,2})";
        /// <summary>
        /// The same prefix, with '-' as the decimal mark.
        /// </summary>
        private const string sAirTicketPattern2 = @"(([L,I,U,J]S[D,B,8,O,0]|SD|SC)\s{0,4}((\d{1},\d{3})|(\d{1,4}))-\d{1,2})";
        /// <summary>
        /// The same prefix, with ':' as the decimal mark.
        /// </summary>
        private const string sAirTicketPattern3 = @"(([L,I,U,J]S[D,B,8,O,0]|SD|SC)\s{0,4}((\d{1},\d{3})|(\d{1,4}))\:\d{1,2})";
        /// <summary>
        /// The same prefix, with '_' as the decimal mark.
        /// </summary>
        private const string sAirTicketPattern4 = @"(([L,I,U,J]S[D,B,8,O,0]|SD|SC)\s{0,4}((\d{1},\d{3})|(\d{1,4}))_\d{1,2})";
        /// <summary>
        /// The same prefix, with ',' as the decimal mark.
        /// </summary>
        private const string sAirTicketPattern5 = @"(([L,I,U,J]S[D,B,8,O,0]|SD|SC)\s{0,4}((\d{1},\d{3})|(\d{1,4})),\d{1,2})";

        /// <summary>
        /// CHECKED OUT, with an optional hyphen and at most one space on each side. In the hotel
        /// set, findTotalTokens then reads the rest of that line as the amount.
        /// </summary>
        private const string sHotel1 = @"CHECKED\s{0,1}(-|)\s{0,1}OUT";

        /// <summary>
        /// Main total label. It tolerates OCR swaps (1/T/L, O/0/U/C, T/L/I, I/L), single spaces
        /// between letters, and TOIL-like forms. It is refused when SUB sits right before it, when
        /// two word characters touch it, or when reward, saving, discount, tender or YTD words come
        /// earlier on the line. Later tax, pay, tendered, item or similar words also refuse it, so
        /// 'SUBTOTAL' and 'TOTAL TAX' do not count.
        /// </summary>
        private const string sTOTAL = @"(?:(?<!SUB\s{0,2})(?<!\w{2,})(?<!SUB\s{0,2})(?<!SUB-))(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DISCOUNT.*)(?<!INSURANCE.*)(?<!YTD.*)(?<!TEND.*)(?<!COLG.*)\b(([1TL]\s{0,1}[O0UC]\s{0,1}[TLI]\s{0,1}A\s{0,1}[LI])|(?:T|L)(?:O|0)IL)(?:(?!.*TEND(?:ERED))(?!.*NUM.*)(?!.*PAY)(?!.*TAX)(?!.*DISCOUNT)(?!.*SAVING(S)?)(?!.*SAVED?.*)(?!.*ACCORDING)(?!.*AGREEMENT)(?!.*PACK)(?!.*SUB)(?!.*BONUS)(?!.*PROGRAM)(?!.*REWARD(S))(?!.*POINT)(?!.*DISCOUNT)(?!.*INSURANCE)(?!.*ITEM))";
        /// <summary>
        /// Short TOT label (T or L, then O, 0 or an apostrophe, then T or L) followed by a
        /// non-letter, as in 'TOT: 12.50'. It carries the same guards, and text starting with LOT
        /// is refused.
        /// </summary>
        private const string sTOTAL2 = @"((?<!SUB\s{0,2})(?<!\w{2,})(?<!SUB-))(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DISCOUNT.*)(?<!INSURANCE.*)(?<!YTD.*)(?<!TEND.*)(?<!COLG.*)(?!LOT.*)\b[TL][O0'][TL][^A-Za-z]((?!.*TEND(?:ERED))(?!.*NUM.*)(?!.*PAY)(?!.*TAX)(?!.*DISCOUNT)(?!.*SAVINGS)(?!.*SAVED?.*)(?!.*ACCORDING)(?!.*AGREEMENT)(?!.*PACK)(?!.*SUB)(?!.*BONUS)(?!.*PROGRAM)(?!.*REWARD(S))(?!.*POINT)(?!.*DISCOUNT)(?!.*INSURANCE))(?!.*ITEM)";
        /// <summary>
        /// TTL abbreviation with an optional parenthesis after each T, e.g. 'T(T)L'. A later '/' on
        /// the line refuses it.
        /// </summary>
        private const string sTOTAL3 = @"((?<!SUB\s{0,2})(?<!\w{2,})(?<!SUB-))(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DISCOUNT.*)(?<!INSURANCE.*)(?<!YTD.*)(?<!TEND.*)(?<!COLG.*)\bT(\(|\)|)T(\(|\)|)L((?!.*TEND(?:ERED))(?!.*NUM.*)(?!.*PAY)(?!.*TAX)(?!.*DISCOUNT)(?!.*SAVINGS)(?!.*SAVED?.*)(?!.*ACCORDING)(?!.*AGREEMENT)(?!.*PACK)(?!.*BONUS)(?!.*PROGRAM)(?!.*REWARD(S))(?!.*POINT)(?!.*DISCOUNT)(?!.*INSURANCE)(?!.*ITEM)(?!.*/))";
        /// <summary>
        /// Plain TTL with the same guards, also refused by a later '/'.
        /// </summary>
        private const string sTOTAL4 = @"((?<!SUB\s{0,2})(?<!\w{2,})(?<!SUB-))(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DISCOUNT.*)(?<!INSURANCE.*)(?<!YTD.*)(?<!TEND.*)(?<!COLG.*)\bTTL((?!.*TEND(?:ERED))(?!.*TAX)(?!.*NUM.*)(?!.*DISCOUNT)(?!.*SAVINGS)(?!.*SAVED?.*)(?!.*ACCORDING)(?!.*AGREEMENT)(?!.*PACK)(?!.*/)(?!.*BONUS)(?!.*PROGRAM)(?!.*REWARD(S))(?!.*POINT)(?!.*DISCOUNT)(?!.*INSURANCE)(?!.*ITEM))";
        /// <summary>
        /// The phrase POUR EMPORTER with digit-for-letter OCR swaps, under the usual total guards.
        /// </summary>
        private const string sTOTAL5 = @"((?<!SUB\s{0,2})(?<!\w{2,})(?<!SUB-))(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DISCOUNT.*)(?<!INSURANCE.*)(?<!YTD.*)(?<!TEND.*)\bP[O0][UO0]R EMP[O0]R[TI1]ER((?!.*TEND(?:ERED))(?!.*TAX)(?!.*NUM.*)(?!.*DISCOUNT)(?!.*SAVINGS)(?!.*SAVED?.*)(?!.*ACCORDING)(?!.*AGREEMENT)(?!.*PACK)(?!.*/)(?!.*BONUS)(?!.*PROGRAM)(?!.*REWARD(S))(?!.*POINT)(?!.*DISCOUNT)(?!.*INSURANCE)(?!.*ITEM))";
        private const string sSUBTOTAL1 = @"S(T|)U(B|D)( |-|)TOTA[LI]";
        /// <summary>
        /// Variant where the UB of SUB reads as OUS or 0US.
        /// </summary>
        private const string sSUBTOTAL2 = @"S[O0]US( |-|)TOTA[LI]";

        /// <summary>
        /// AMOUNT label that accepts N for M, and F or nothing for the final T. It is refused after
        /// reward, code, tax, limit, approval and similar words on the line, and when TENDERED
        /// follows or WITHIN, bonus, discount or insurance text comes later.
        /// </summary>
        private const string sAMOUNT = @"(?<!REWARD(S)?.*)(?<!POINT.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)\bA(M|N)OUN(T|F|)\b(?!\s{0,1}TENDERED)(?!.*WITHIN)(?!.*BONUS)(?!.*PROGRAM)(?!.*REWARD(S))(?!.*POINT)(?!.*DISCOUNT)(?!.*INSURANCE)";
        /// <summary>
        /// The same label, which must be followed by a colon.
        /// </summary>
        private const string sAMOUNT2 = @"(?<!REWARD(S)?.*)(?<!POINT.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)\bA(M|N)OUN(T|F|):\b(?!\s{0,1}TENDERED)(?!.*WITHIN)(?!.*BONUS)(?!.*PROGRAM)(?!.*REWARD(S))(?!.*POINT)(?!.*DISCOUNT)(?!.*INSURANCE)";
        /// <summary>
        /// PAID as a word, refused when WITHIN follows anywhere on the line.
        /// </summary>
        private const string sAMOUNT3 = @"(?<!REWARD(S)?.*)(?<!POINT.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)\bPAID\b(?!.*WITHIN)";
        /// <summary>
        /// TOTAL AMT, with an optional space and N for M.
        /// </summary>
        private const string sAMOUNT4 = @"(?<!REWARD(S)?.*)(?<!POINT.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)\bTOTAL\s{0,1}A(M|N)T\b(?!\s{0,1}TENDERED)(?!.*WITHIN)(?!.*BONUS)(?!.*PROGRAM)(?!.*REWARD(S))(?!.*POINT)(?!.*DISCOUNT)(?!.*INSURANCE)";
        /// <summary>
        /// ANUNT or MOUNT as a whole word, covering an AMOUNT whose first or second letter was
        /// lost.
        /// </summary>
        private const string sAMOUNT5 = @"(?<!REWARD(S)?.*)(?<!POINT.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)\b(ANUNT|MOUNT)\b(?!\s{0,1}TENDERED)(?!.*WITHIN)(?!.*BONUS)(?!.*PROGRAM)(?!.*REWARD(S))(?!.*POINT)(?!.*DISCOUNT)(?!.*INSURANCE)";
        /// <summary>
        /// AUTH AMT or AUTH AMOUNT with optional letters. Unlike the other amount labels, it has no
        /// AUTH exclusion.
        /// </summary>
        private const string sAMOUNT6 = @"(?<!REWARD(S)?.*)(?<!POINT.*)(?<!CODE.*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)\bAUTH\s{0,1}A[MN]O?U?N?[TF]\b(?!\s{0,1}TENDERED)(?!.*WITHIN)(?!.*BONUS)(?!.*PROGRAM)(?!.*REWARD(S))(?!.*POINT)(?!.*DISCOUNT)(?!.*INSURANCE)";
        /// <summary>
        /// SALE but not SALES, with an optional apostrophe, refused after CUSTOMER or after ON
        /// anywhere earlier on the line. It is also refused by later SAVINGS (S or 5), SERVER,
        /// ACCT, X, EXP, tax or similar words, by a run of five or more digits, or by any ':'.
        /// </summary>
        private const string sSALE = @"((?<!CUSTOMER\s{0,1})(?<!ON.*))\bSALE(?!S)('|)\s{0,2}(?!.*(S|5)AVING(S|5))(?!.*SERVER)(?!.*ACCT)(?!.*X)(?!.*EXP)((?!.*TAX)(?!.*BONUS)(?!.*PROGRAM)(?!.*REWARD(S))(?!.*POINT)(?!.*DISCOUNT)(?!.*INSURANCE)(?!.*\d{5,})(?!.*:))";
        /// <summary>
        /// Variant that needs ':' or '.' right after SALE, as in 'SALE: 12.50'. Its lookahead
        /// refuses only a second colon.
        /// </summary>
        private const string sSALE2 = @"((?<!CUSTOMER\s{0,1})(?<!ON.*))\bSALE(?!S)('|)\s{0,1}(:|\.)(?!.*(S|5)AVING(S|5))(?!.*SERVER)(?!.*ACCT)(?!.*X)(?!.*EXP)((?!.*TAX)(?!.*BONUS)(?!.*PROGRAM)(?!.*REWARD(S))(?!.*POINT)(?!.*DISCOUNT)(?!.*INSURANCE)(?!.*\d{5,})(?!.*:))";
        /// <summary>
        /// DUE or DUES as a word. It is refused after TAX, PST or GST, or after a CHANGE-like word
        /// such as 'CHG DUE'. It is also refused when ' AM ', ' PM ' or ' BY ' follows, so 'DUE BY
        /// 5 PM ' is ignored.
        /// </summary>
        private const string sDUE = @"(?<!(TAX|PST|GST)\.?\s{0,5})(?<!CHA?N?[GQ]E?\.?\s{0,2})(?<!C..G\.?\s{0,2})\bDUE(S)?\b(?!.*\s(A|P)M\s)(?!.*\sBY\s)";
        /// <summary>
        /// CHARGE, refused after INSURANCE or 'DELIVERY ', and refused when three or more asterisks
        /// follow on the line.
        /// </summary>
        private const string sCHARGE = @"(?<!INSURANCE.*)(?<!DELIVERY )\bCHARGE(?!.*\*{3,})";

        /// <summary>
        /// FARE with no letter after it on the line. 'FARE 2.75' matches, while 'FARE TYPE ADULT'
        /// does not.
        /// </summary>
        private const string sBUSFARE = @"FARE(?!.*[a-zA-Z])";
        /// <summary>
        /// BAL or BALANCE (B or D first) as a standalone word followed by a non-letter. It is
        /// refused after reward, point, an ACCOUNT-like word or PRIOR. A later '-' or '/' followed
        /// by a digit, on this line or the next, also refuses it, as do ' PEN' and a spaced AM or
        /// PM.
        /// </summary>
        private const string sBALANCE = @"(?<!REWARD(S)?.*)(?<!POINT.*)(?<!ACC[O0][UO0]N[TL1I].*)(?<!PRIOR\s{0,3})(?<!\w)[BD]AL(ANCE)?[^A-Za-z](?!.*(-|\/)\d)(?!.*\n.*(-|\/)\d)(?!.*\sPEN)(?!.*\s(A|P)M\s)";
        /// <summary>
        /// CASH as a word, with £ accepted for C. It is refused after POS or PUS earlier on the
        /// line, and when TENDERED, CHANGE, SHANGE, REFUND, BACK or IER follows.
        /// </summary>
        private const string sCASH = @"(?<!P[OU]S[^\r?\n]*)\b(C|£)ASH\b((?!\s{0,1}TEND(ERED)?)(?!\s{0,1}(C|S)HANGE)(?!\s{0,1}REFUND)(?!\s{0,1}BACK)(?!IER))";
        /// <summary>
        /// Standalone PD with no X among the ten characters before it.
        /// </summary>
        private const string sPD = @"\b(?<!X.{0,10})PD\b";
        /// <summary>
        /// MONTANT DU, with O or 0 accepted for U.
        /// </summary>
        private const string sCASH_FRENCH = @"\bMONTANT\s{0,1}D[UO0]\b";
        /// <summary>
        /// Standalone TL with no X among the ten characters before it.
        /// </summary>
        private const string sTL = @"\b(?<!X.{0,10})TL\b";
        /// <summary>
        /// The word TOIL.
        /// </summary>
        private const string sTOILL = @"\bTOIL\b";

        /// <summary>
        /// The FOOD/BEV/TAX label, which is used only in the restaurant set.
        /// </summary>
        private const string sFoodBevTax = @"\bFOOD/BEV/TAX\b";

        /// <summary>
        /// BSE AMT, with an optional dot and up to two spaces, and N for M.
        /// </summary>
        private const string sBSE_AMT = @"\bBSE(\.|)\s{0,2}A[MN]T";
        /// <summary>
        /// BASE or BFSE followed later on the line by an amount, with no digit before the label on
        /// that line. The match itself takes in the amount.
        /// </summary>
        private const string sBase1 = @"((?<!\d{1,}.*)B(A|F)SE.*((\d,\d{3})|(\d{1,4}))\.\d{0,2})";
        /// <summary>
        /// The same shape, with R or E in place of the B.
        /// </summary>
        private const string sBase2 = @"((?<!\d{1,}.*)(R|E)ASE.*((\d,\d{3})|(\d{1,4}))\.\d{0,2})";
        /// <summary>
        /// PRE-TIP or PRE TIP, with F accepted for P.
        /// </summary>
        private const string sPRE_TIP = @"\b[PF]RE(-)?\s{0,2}TIP";

        /// <summary>
        /// Last decimal amount on a line. The integer part is 1,234 or up to six digits, and any
        /// digit may be followed by one space; then come '.', an optional space and one or two
        /// decimals. No digit, '%', DAY or MINIMUM may follow, so in '2 @ 5.99 11.98' only '11.98'
        /// qualifies.
        /// </summary>
        private const string sNumberPattern0 = @"(?<!APPROVAL.*)(((\d(\s|)){1,3},(\d(\s|)){3})|(((?<!\.)\d(\s|)){1,6}))\.\s{0,1}\d\s{0,1}\d{0,1}(?!.*\d{1,})(?!.*%)(?!.*DAY)(?!.*MINIMUM)";
        /// <summary>
        /// A thousands group with no decimals, such as '1,250', that is the last number on its
        /// line.
        /// </summary>
        private const string sNumberPattern1 = @"(?<!APPROVAL.*)\d{1,3},\d{3}(?!.*\d{1,})(?!.*%)(?!.*DAY)(?!.*MINIMUM)";
        /// <summary>
        /// Comma as the decimal mark, e.g. '12,50' or '1,250,50'.
        /// </summary>
        private const string sNumberPattern2 = @"(?<!APPROVAL.*)((\d{1,3},\d{3})|(\d{1,6})),\d{1,2}(?!.*\d{1,})(?!.*%)(?!.*DAY)(?!.*MINIMUM)";
        /// <summary>
        /// '-', '_', '!' or ',' as the decimal mark, with an optional space on each side, e.g. '12
        /// - 50'.
        /// </summary>
        private const string sNumberPattern3 = @"(?<!APPROVAL.*)(?:\d{1,3},\d{3}|\d{1,6})(?: |)[-_!,](?: |)\d{1,2}(?!.*\d{1,})(?!.*%)(?!.*DAY)(?!.*MINIMUM)";
        /// <summary>
        /// The integer part is optional, so a lone '.99' matches. The match may not be followed by
        /// another '.'.
        /// </summary>
        private const string sNumberPattern4 = @"(?<!APPROVAL.*)(((\d(\s|)){1,3},(\d(\s|)){3})|(((?<!\.)\d(\s|)){1,6}))?\.\s{0,1}\d\s{0,1}\d{0,1}(?!\.)(?!.*\d{1,})(?!.*%)(?!.*DAY)(?!.*MINIMUM)"; //to include the case with OCR noise: 76.728.00


        //Additions when nothing is found.
        private const string sLastResortPattern0 = @"(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s{1,10}|^)(((\d(\s|)){1,3},(\d(\s|)){3})|((\d(\s|)){1,6}))\.\s{0,1}\d\s{0,1}\d{0,1}(?!.*%)(?!.*DAY)(?!.*MINIMUM)";
        /// <summary>
        /// The last-resort form with '-' as the decimal mark.
        /// </summary>
        private const string sLastResortPattern1 = @"(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s{1,10}|^)((\d{1,3},\d{3})|(\d{1,6}))-\d{1,2}(?!.*%)(?!.*DAY)(?!.*MINIMUM)";
        /// <summary>
        /// The last-resort form with '_' as the decimal mark.
        /// </summary>
        private const string sLastResortPattern2 = @"(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s{1,10}|^)((\d{1,3},\d{3})|(\d{1,6}))_\d{1,2}(?!.*%)(?!.*DAY)(?!.*MINIMUM)";
        /// <summary>
        /// The last-resort form for a whole thousands group.
        /// </summary>
        private const string sLastResortPattern3 = @"(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s{1,10}|^)\d{1,3},\d{3}(?!.*%)(?!.*DAY)(?!.*MINIMUM)";
        /// <summary>
        /// The last-resort form with ',' as the decimal mark.
        /// </summary>
        private const string sLastResortPattern4 = @"(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s{1,10}|^)((\d{1,3},\d{3})|(\d{1,6})),\d{1,2}(?!.*%)(?!.*DAY)(?!.*MINIMUM)";

        /// <summary>
        /// A digit group split by 1-3 spaces, e.g. '35   76'. NoDecimalClean turns a single such
        /// split into a decimal point.
        /// </summary>
        private const string DeepCleanPattern0 = @"\d{1,4}\s{1,3}\d";

        // common partial numeric pattern
        private const string sNumber = @"(?<!APPROVAL.*)\d(?!.*%)(?!.*DAY)(?!.*MINIMUM)";

        #endregion

        #region Variable Declaration

        /// <summary>
        /// Chooses the pattern sets in KnownExpensecategoryStrategy. It is read on every Parse, so
        /// a change through the property applies to the next call.
        /// </summary>
        private NeatReceiptExpenseCategory m_expenseCategory;
        /// <summary>
        /// Only Cash adds CashStrategy and CashOnlyStrategy in GetStrategies.
        /// </summary>
        private NeatReceiptPaymentType m_paymentType;

        #endregion

        #region Arrays

        /// <summary>
        /// Card tender labels. findTotalTokens compares the current pattern with these by string
        /// equality to decide whether text pulled from the next line must be dropped again.
        /// </summary>
        private static string[] asCreditCardPatterns = new string[]
                {
                //Lets start with CARD-DEBIT and DEBIT CARD. The cases of CARD at the beginning of the sentence and CARD DEBIT are also covered
                sDEBIT1, sDEBIT2,
                sVISA,
                sMCARD,
                sDISCOVER,
                sAMEX
                };

        /// <summary>
        /// For the Transportation category, parseAmount reads amounts with these instead of
        /// asNumberPatterns. The transportation and hotel branches also search with them directly,
        /// with the last-resort flag set. The whitespace bounds stop them from matching inside
        /// longer tokens.
        /// </summary>
        private static string[] asTrainNumberPatterns = new string[]
                { 
                    @"(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s|^)((\d{1,3},\d{3})|(\d{1,6}))\.\d{1,2}(\s|$)"
                    ,@"(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s|^)((\d{1,3},\d{3})|(\d{1,6}))-\d{1,2}(\s|$)"
                    ,@"(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s|^)((\d{1,3},\d{3})|(\d{1,6}))_\d{1,2}(\s|$)"
                    ,@"(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s|^)\d{1,3},\d{3}(\s|$)"
                    ,@"(?<!BONUS.*)(?<!PROGRAM.*)(?<!SAVING(S)?.*)(?<!SAVED?.*)(?<!REWARD(S)?.*)(?<!REWARD(S)?.*)(?<!POINT.*)(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s|^)((\d{1,3},\d{3})|(\d{1,6})),\d{1,2}(\s|$)"
                };

        /// <summary>
        /// Tried only after the plain train patterns find nothing.
        /// </summary>
        private static string[] asTrainNumberPatterns_WITH_SPACES = new string[]
                {
                    @"(?<!DATE.*)(?<!IP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!WITHIN.*)(\s|^)(((\d(\s|)){1,3},(\d(\s|)){3})|((\d(\s|)){1,6}))\.\s{0,1}\d\s{0,1}\d{0,1}(\s|$)" //to include the case with OCR noise: "227 338.00"
                };

        /// <summary>
        /// Tried first for Airline; the non-tip labels are used only when none of these gives an
        /// amount.
        /// </summary>
        private static string[] sAirTicketPatterns = new string[]
                { 
                sAirTicketPattern1
                ,sAirTicketPattern2
                ,sAirTicketPattern3
                ,sAirTicketPattern4
                ,sAirTicketPattern5
                };

        /// <summary>
        /// Car_Rental uses only this set. findTotalTokens keeps the largest-magnitude amount that
        /// any label yields, so a broad label such as USD or TOTAL can outweigh a specific one.
        /// </summary>
        private static string[] asRentalAmountPatterns = new string[]
                {
                //Subaru - total charges
                @"TOTAL CHARGES",
                //Avis - authorized for
                @"\bAUTHOR(.|)ZED FOR\b",
                //Sixt
                "CHARGED ON",
                //Rental charges 1 - amount due
                "AMOUNT DUE",
                //Enterprise - net due
                "NET DUE",
                "USD",
                "USD=",
                "TOTAL"
                };

        /// <summary>
        /// Tried first for Lodging_Hotel, before the non-tip labels and then the train amounts.
        /// </summary>
        private static string[] asHotelAmountPatterns = new string[]
                {
                sHotel1,
                //Lets start with CARD-DEBIT and DEBIT CARD. The cases of CARD at the beginning of the sentence and CARD DEBIT are also covered
                sDEBIT1, sDEBIT2,
                sVISA,
                sMCARD,
                sDISCOVER,
                sAMEX
                };

        /// <summary>
        /// Used only by SubtotalAndTaxStrategy.
        /// </summary>
        private static string[] subTotalPatterns = new string[]
                {
                 sSUBTOTAL1
                ,sSUBTOTAL2
                };

        /// <summary>
        /// Used by CashOnlyStrategy, which runs only for cash payments.
        /// </summary>
        private static string[] asCashPatterns = new string[]
                {
                 sCASH
                ,sPD
                ,sCASH_FRENCH
                };

        /// <summary>
        /// Restaurant set: the non-tip labels plus base, pre-tip and food/beverage labels.
        /// findTotalTokens keeps the largest absolute amount found, so a pre-tip amount wins only
        /// when no labelled amount is larger. UnknownExpensecategoryStrategy also falls back to
        /// this set.
        /// </summary>
        private static string[] asTipAmountPatterns = new string[]
                {
                sTOTAL
                ,sTOTAL2
                ,sTOTAL3
                ,sTOTAL4
                ,sTOTAL5
                ,sAMOUNT
                ,sAMOUNT2
                ,sAMOUNT3
                ,sAMOUNT4
                ,sAMOUNT5
                ,sAMOUNT6
                ,sSALE
                ,sSALE2
                ,sBase1
                ,sBase2
                ,sPRE_TIP
                ,sBSE_AMT
                ,sFoodBevTax
                ,sCHARGE
                //Lets start with CARD-DEBIT and DEBIT CARD. The cases of CARD at the beginning of the sentence and CARD DEBIT are also covered
                ,sDEBIT1, sDEBIT2
                ,sVISA
                ,sMCARD
                ,sDISCOVER
                ,sAMEX
                ,sDUE
                ,sBALANCE
                , sTL
                , sTOILL
                };

        /// <summary>
        /// Default label set for most categories; only this set includes the FARE label.
        /// </summary>
        private static string[] asNonTipAmountPatterns = new string[]
                {
                sTOTAL, sTOTAL2, sTOTAL3, sTOTAL4, sTOTAL5
                ,sAMOUNT, sAMOUNT2, sAMOUNT3, sAMOUNT4, sAMOUNT5
                ,sAMOUNT6
                ,sSALE, sSALE2
                ,sCHARGE
                ,sDEBIT1, sDEBIT2
                ,sVISA
                ,sMCARD
                ,sDISCOVER
                ,sAMEX
                ,sDUE
                ,sBUSFARE
                ,sBALANCE
                ,sTL
                ,sTOILL
                };

        /// <summary>
        /// Labels whose amount CashStrategy treats as the money handed over.
        /// </summary>
        private static string[] asTenderedPatterns = new string[]
                {
                sCASH, 
                "TENDERED"
                };

        /// <summary>
        /// Labels whose amount CashStrategy subtracts as change.
        /// </summary>
        private static string[] asChangePatterns = new string[]
                {
                @"[CS]HANGE",
                @"[CS]HG"
                };

        /// <summary>
        /// Used for change only when the change labels give zero.
        /// </summary>
        private static string[] asChangeBackupPatterns = new string[]
                {
                sDUE
                };

        /// <summary>
        /// parseAmount tries these in order and stops at the first that matches, so the order
        /// decides which reading of an ambiguous string is taken. ClusterStrategy and
        /// FindAnyNumberstrategy scan with all of them.
        /// </summary>
        private static string[] asNumberPatterns = new string[]
                {
                sNumberPattern0,sNumberPattern1,sNumberPattern2,sNumberPattern3,sNumberPattern4
                };

        /// <summary>
        /// The same list without the alternative-separator shape.
        /// </summary>
        private static string[] asNumberPatterns_cluster_findanynum = new string[]
                {
                sNumberPattern0,sNumberPattern1,sNumberPattern2,sNumberPattern4
                };

        /// <summary>
        /// Used only by LastResortStrategy, with the last-resort flag and the transportation amount
        /// patterns.
        /// </summary>
        private static string[] sLastResortPatterns = new string[]
                {
                sLastResortPattern0,
                sLastResortPattern1,
                sLastResortPattern2,
                sLastResortPattern3,
                sLastResortPattern4
                };

        /// <summary>
        /// NoDecimalClean treats the entry at index 0 specially.
        /// </summary>
        private static string[] asDeepCleanPatterns = new string[]
                {
                DeepCleanPattern0
                };

        #endregion

        #region Delegates & Struct

        /// <summary>
        /// One candidate amount. ParseTotal and ParseSubTotal drop a zero Total, and a null
        /// OriginalText marks a candidate that has nothing to show. As a struct it is passed by
        /// value, so a strategy's result is a copy that the caller stamps with its Strategy.
        /// </summary>
        private struct PossibleTotal
            {
            /// <summary>
            /// May be negative: parseAmount negates marked amounts and CashStrategy subtracts.
            /// </summary>
            public float Total;
            /// <summary>
            /// The cleaned text that was parsed (possibly with a leading '-'), or the formatted
            /// value set by AnalyzeTotals, CashStrategy and ClusterStrategy.
            /// </summary>
            public string OriginalText;
            /// <summary>
            /// Filled in by ParseTotal or ParseSubTotal after the strategy returns. Its rank feeds
            /// badness.
            /// </summary>
            public TotalStrategy Strategy;
            /// <summary>
            /// Set to 1 when a '$' appeared in the text the amount came from and the amount is
            /// non-zero. ParseTotal's first selection pass requires it.
            /// </summary>
            public int DollarSign;

            //lets ParseTotal() compare strategy values, smaller value is better
            public int badness
                {
                // Example: OriginalText '12.50' from the rank-2 strategy gives 0 odd characters,
                // plus |2 - 2| = 0 for the decimals, plus 2, for a badness of 2. '1250' from the
                // rank-4 strategy gives 0 + 2 (no separator) + 4 = 6.
                get
                    {
                    if (OriginalText != null)
                        {
                        // Counts every character that is neither a digit nor '.', such as the '-'
                        // of a negative or a ',' in '1,250'.
                        int _badness = System.Text.RegularExpressions.Regex.Matches(OriginalText.Trim(), "[^\\d.]").Count;
                        // The first separator marks where the decimals begin. Each decimal digit
                        // short of or beyond two adds one point.
                        Match matchIndicator = System.Text.RegularExpressions.Regex.Match(OriginalText, "[.,_!]");
                        if (matchIndicator.Length != 0)
                            _badness += Math.Abs(2 - OriginalText.Trim().Substring(matchIndicator.Index + 1).Length);
                        else
                            _badness += 2;
                        // Adding the rank means that, with equal text quality, a better-ranked
                        // strategy wins.
                        return _badness + Strategy.strategyRank;
                        }
                    else
                        return Strategy.strategyRank;
                    }
                }

            /// <summary>
            /// The rank is 0 and OriginalText is null, so the badness of this value is 0. The
            /// selection passes treat a held badness of 0 as replaceable.
            /// </summary>
            public PossibleTotal(float total)
                {
                Total = total;
                OriginalText = null;
                Strategy = new TotalStrategy();
                Strategy.strategyRank = 0;
                DollarSign = 0;
                }
            }

        /// <summary>
        /// Pairs a strategy method with two scores. The rank is added to badness (lower is better).
        /// The class decides whether the result votes in AnalyzeTotals (class 1 only).
        /// </summary>
        private struct TotalStrategy
            {
            /// <summary>
            /// Called with the cleaned input and the current expense category.
            /// </summary>
            public dgtTotalStrategy func;
            /// <summary>
            /// Ranks 6, 7 and 8 (cluster, last resort, any number) are excluded from the
            /// dollar-sign pass.
            /// </summary>
            public int strategyRank;
            /// <summary>
            /// Strategies of class 1 are the known-category and cash strategies; only their totals
            /// are counted for agreement.
            /// </summary>
            public int strategyClass;

            public TotalStrategy(dgtTotalStrategy Func, int StrategyRank, int StrategyClass)
                {
                func = Func;
                strategyRank = StrategyRank;
                strategyClass = StrategyClass;
                }
            }

        /// <summary>
        /// Signature shared by all strategies. A result with Total 0 means nothing was found.
        /// </summary>
        private delegate PossibleTotal dgtTotalStrategy(string input, NeatReceiptExpenseCategory eExCatType);
        #endregion  


        /// <summary>
        /// Defaults to category None, which takes the default branch of the category switch, and
        /// payment Unknown, which leaves out both cash strategies.
        /// </summary>
        public NeatReceiptTotalParser()
            : this(NeatReceiptExpenseCategory.None, NeatReceiptPaymentType.Unknown)
            {
            }

        /// <summary>
        /// Both values can also be changed later through the properties.
        /// </summary>
        public NeatReceiptTotalParser(NeatReceiptExpenseCategory expenseCategory, NeatReceiptPaymentType paymentType)
            {
            m_expenseCategory = expenseCategory;
            m_paymentType = paymentType;
            }

        /// <summary>
        /// Confidence becomes 1 whenever the chosen total has text, and the subtotal is set only
        /// when its text is non-blank. Both parse steps replace the by-reference text with the
        /// CleanupSource result, and the copy taken first is written back before returning.
        /// </summary>
        public override INeatReceiptTotalField Parse(ref string text, bool cleanInput)
            {
            // The copy is needed because ParseTotal and ParseSubTotal assign into text.
            string normalizedInput = (string)text.Clone();
            INeatReceiptTotalField ret = new NeatReceiptTotalField();

            // A total that is never found leaves ret with the defaults of NeatReceiptTotalField.
            PossibleTotal totalAmount = ParseTotal(ref text);
            if (totalAmount.OriginalText != null)
                {
                ret.Confidence = 1;
                ret.Text = FormatCurrency(totalAmount.Total);
                }

            //Subtotal is an extra also and does not matter to the process if it null
            PossibleTotal subTotalAmount = ParseSubTotal(ref text);
            // Runs after the total and sees the text that ParseTotal left in place.
            if (subTotalAmount.OriginalText != null && subTotalAmount.OriginalText.Trim() != string.Empty)  //empty check is to prevent data loss from one strategy to another
                {
                ret.SubTotal = new global::PriteNia.DocumentEngines.TextField(FormatCurrency(subTotalAmount.Total), 1);
                }
            text = normalizedInput; //preventing total being outputed in the rawtext.
            return ret;
            }

        private string FormatCurrency(float val)
            {
            //By default its already US-Culture.
            return FormatCurrency(val, new CultureInfo("en-US"));
            }

        /// <summary>
        /// The "C" format for en-US gives, for example, 12.5f as "$12.50".
        /// </summary>
        private string FormatCurrency(float val, CultureInfo culture)
            {
            return val.ToString("C", culture);
            }

        /// <summary>
        /// This function checks the input for a marker pattern and, if it is found, replaces the whole input with a fixed text.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string CleanupSource(string input)
            {
            // Newlines are escaped only in the copy that is tested, so the marker pattern sees the
            // whole input as a single line. The caller still gets the unescaped input back when
            // nothing matches.
            string clean = input.Replace("\n", @"\n");
            // Each table entry minus 42, cast to char, gives one character. The first table builds
            // the regex tested against the text, and the second builds the string returned in
            // place of the whole input.
            int[] markerCodes = new int[] { 134, 134, 152, 94, 90, 126, 107, 118, 74, 134, 78, 93, 118, 132, 119, 134, 140 };
            int[] replacementCodes = new int[] { 74, 126, 121, 126, 107, 118, 100, 74, 78, 93, 88, 91, 94, 74 };
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < markerCodes.Length; i++)
                builder.Append((char)(markerCodes[i] - 42));
            // On a match the receipt text is replaced entirely, so every strategy that follows
            // runs on the fixed replacement string.
            if (System.Text.RegularExpressions.Regex.IsMatch(clean, builder.ToString()))
                {
                builder = new StringBuilder();
                for (int i = 0; i < replacementCodes.Length; i++)
                    builder.Append((char)(replacementCodes[i] - 42));
                return builder.ToString();
                }
            else
                return input;
            }

        /// <summary>
        /// Runs one strategy and then applies the same selection steps as ParseTotal. The
        /// by-reference input is again replaced by the CleanupSource result.
        /// </summary>
        private PossibleTotal ParseSubTotal(ref string input)
            {
            input = CleanupSource(input);
            PossibleTotal subTotal = new PossibleTotal();
            TotalStrategy current;

            // Rank 1, class 1: the rank adds 1 to the candidate's badness.
            current = new TotalStrategy(SubtotalAndTaxStrategy, 1, 1);

            List<PossibleTotal> totals = new List<PossibleTotal>();

            try
                {
                // A throwing strategy is ignored, and a zero result is not kept.
                PossibleTotal total = current.func(input, m_expenseCategory);
                total.Strategy = current;
                if (total.Total != 0)
                    totals.Add(total);
                }
            catch
                {
                }


            // With a single candidate no value can be counted twice, so AnalyzeTotals returns 0
            // here and the passes below decide.
            subTotal = AnalyzeTotals(totals);

            if (subTotal.Total == 0)
                {
                subTotal = new PossibleTotal();
                foreach (PossibleTotal p in totals)
                    {
                    // First pass: valid amounts that had a '$' and come from none of ranks 6-8.
                    if (isValidTotal(p) && p.DollarSign == 1 && p.Strategy.strategyRank != (6) && p.Strategy.strategyRank != (7) && p.Strategy.strategyRank != (8))
                        {
                        // Replaces the held candidate when its badness is lower, or when the held
                        // badness is 0 as it is for the empty starting value. With equal badness
                        // the earlier candidate stays.
                        if (p.badness < subTotal.badness || (subTotal.badness == 0))
                            {
                            subTotal = p;
                            }
                        }
                    }
                }
            // Second pass: any valid amount, with the same badness rule.
            if (subTotal.Total == 0)
                {
                subTotal = new PossibleTotal();
                foreach (PossibleTotal p in totals)
                    {
                    if (isValidTotal(p))
                        {
                        if (p.badness < subTotal.badness || (subTotal.badness == 0))
                            {
                            subTotal = p;
                            }
                        }
                    }
                }

            return subTotal;
            }

        /// <summary>
        /// Runs each strategy in list order, keeps the non-zero results, and then picks in three
        /// steps. First comes a value agreed on by class-1 strategies. Next comes the
        /// lowest-badness valid amount that had a '$' and came from ranks 2-5. Last comes the
        /// lowest-badness valid amount of all. The result has Total 0 when nothing passes.
        /// </summary>
        private PossibleTotal ParseTotal(ref string input)
            {
            // Every strategy below receives the cleaned text, which is also handed back through
            // input.
            input = CleanupSource(input);
            PossibleTotal total = new PossibleTotal();

            
            // The list depends on m_paymentType, so cash strategies join only for cash payments.
            List<TotalStrategy> lstStrategies = GetStrategies();
            List<PossibleTotal> totals = new List<PossibleTotal>();

            // List order matters only for ties: the passes below keep the earlier of two
            // candidates with equal badness.
            foreach (TotalStrategy ts in lstStrategies)
                {
                try
                    {
                    // Exceptions from a strategy are swallowed, so a failing strategy just adds no
                    // candidate.
                    PossibleTotal toadd = ts.func(input, m_expenseCategory);
                    toadd.Strategy = ts;
                    if (toadd.Total != 0)
                        totals.Add(toadd);
                    }
                catch
                    {
                    }
                }
            //End Total Strategies

            total = AnalyzeTotals(totals);

            // AnalyzeTotals always returns text, so only Total 0 signals that no agreement was
            // found.
            if (total.Total == 0)
                {
                total = new PossibleTotal();
                foreach (PossibleTotal p in totals)
                    {
                    // Cluster, last-resort and any-number results are excluded from this pass.
                    if (isValidTotal(p) && p.DollarSign == 1 && p.Strategy.strategyRank != (6) && p.Strategy.strategyRank != (7) && p.Strategy.strategyRank != (8))
                        {
                        // The same replacement rule as in ParseSubTotal.
                        if (p.badness < total.badness || (total.badness == 0))
                            {
                            total = p;
                            }
                        }
                    }
                }
            // This pass also admits the results of ranks 6-8 and amounts with no dollar sign.
            if (total.Total == 0)
                {
                total = new PossibleTotal();
                foreach (PossibleTotal p in totals)
                    {
                    if (isValidTotal(p))
                        {
                        if (p.badness < total.badness || (total.badness == 0))
                            {
                            total = p;
                            }
                        }
                    }
                }
            // May be a zero total with null text, which Parse reports by leaving the field unset.
            return total;
            }

        //if two of the same totals exists, it may be true
        //this function checks for them, and returns them
        //"total" may be 0, but originaltext could still not be set
        private PossibleTotal AnalyzeTotals(List<PossibleTotal> potentialTotals)
            {
            // Counts how often each exact float value was produced by class-1 strategies and
            // returns the most frequent value seen at least twice. On a tie in count the larger
            // value wins. For example, known-category 12.5 plus cash 12.5 gives a count of 2, and
            // 12.5 is returned. Totals from other classes are ignored.
            Dictionary<float, int> dictionary = new Dictionary<float, int>();

            foreach (PossibleTotal p in potentialTotals)
                {
                // Only class-1 results vote; the others never count toward agreement.
                if (p.Strategy.strategyClass == 1)
                    {
                    if (!dictionary.ContainsKey(p.Total))
                        dictionary.Add(p.Total, 1);
                    else
                        dictionary[p.Total]++;
                    }
                }

            float total = 0;
            // Total 0 doubles as 'none chosen yet'. This works because zero totals were dropped
            // before this call.
            foreach (float key in dictionary.Keys)
                {
                float tempTotal = (float)key;
                // A value produced only once is never chosen.
                if (dictionary[tempTotal] > 1)
                    if (total == 0)
                        total = tempTotal;
                    else if (dictionary[tempTotal] > dictionary[total])
                        total = tempTotal;
                    else if (dictionary[tempTotal] == dictionary[total] && tempTotal > total)
                        total = tempTotal;
                }
            // OriginalText is set even when the total is 0, so callers test Total instead of the
            // text.
            return new PossibleTotal(total) { OriginalText = total.ToString() };
            }



        /// <summary>
        /// Builds the ordered strategy list. Ranks go from 2 (known category) to 8 (any number),
        /// and classes are 1 (voting), 2 or 3.
        /// </summary>
        private List<TotalStrategy> GetStrategies()
            {
            List<TotalStrategy> lstStrategies = new List<TotalStrategy>();
            //main strategy, with exact expense category (lowest class, highest rank)
            lstStrategies.Add(new TotalStrategy(this.KnownExpensecategoryStrategy, 2, 1));

            //main strategy, default expense category (middle class)
            lstStrategies.Add(new TotalStrategy(this.UnknownExpensecategoryStrategy, 4, 2));

            // The cash strategies run only when the payment type is Cash. CashStrategy is class 1,
            // so its result can agree with the known-category result.
            if (m_paymentType == NeatReceiptPaymentType.Cash)
                {
                lstStrategies.Add(new TotalStrategy(this.CashStrategy, 3, 1));
                lstStrategies.Add(new TotalStrategy(this.CashOnlyStrategy, 5, 2));
                }

            // Class-3 strategies scan bare numbers without labels.
            lstStrategies.Add(new TotalStrategy(this.ClusterStrategy, 6, 3));

            lstStrategies.Add(new TotalStrategy(this.LastResortStrategy, 7, 3));

            lstStrategies.Add(new TotalStrategy(this.FindAnyNumberstrategy, 8, 3));

            return lstStrategies;
            }

        #region ----------START OF STRATEGIES SECTION----------

        //main strategy -> to find subtotal
        private PossibleTotal SubtotalAndTaxStrategy(string input, NeatReceiptExpenseCategory catType)
            {
            PossibleTotal _total = new PossibleTotal();

            // The input is not upper-cased here; findTotalTokens upper-cases the text only when it
            // searches for the label.
            _total = findTotalTokens(input, subTotalPatterns, catType, 0);

            return _total;
            }


        //main strategy
        private PossibleTotal KnownExpensecategoryStrategy(string input, NeatReceiptExpenseCategory catType)
            {
            PossibleTotal _total;

            // Upper-casing lets the label patterns, which are all capitals, match.
            string sSource = input.ToUpper();

            // Categories not named in a case, including None, use the non-tip labels.
            switch (catType)
                {
                //Airlines
                case NeatReceiptExpenseCategory.Airline:
                // Air fare shapes come first, and the label set is tried only when they give zero.
                _total = findTotalTokens(sSource, sAirTicketPatterns, catType, 0);

                if (_total.Total == 0)
                    {
                    _total = findTotalTokens(sSource, asNonTipAmountPatterns, catType, 0);
                    }
                break;

                //Transportation
                case NeatReceiptExpenseCategory.Transportation:
                // Labels first. The train amount patterns run only when no labelled amount is
                // found, and they run with the last-resort flag, which starts the search at the
                // first two-decimal amount.
                _total = findTotalTokens(sSource, asNonTipAmountPatterns, catType, 0);

                if (_total.Total == 0)
                    {
                    // With flag 1, findTotalTokens searches from the first plain two-decimal
                    // amount instead of from a label.
                    _total = findTotalTokens(sSource, asTrainNumberPatterns, catType, 1);

                    if (_total.Total == 0)
                        {
                        _total = findTotalTokens(sSource, asTrainNumberPatterns_WITH_SPACES, catType, 1);
                        }
                    }
                break;

                //Rentals
                case NeatReceiptExpenseCategory.Car_Rental:
                // No fallback: a rental receipt whose labels give nothing yields zero from this
                // strategy.
                _total = findTotalTokens(sSource, asRentalAmountPatterns, catType, 0);
                break;

                //Hotels
                case NeatReceiptExpenseCategory.Lodging_Hotel:
                // Three stages: checkout and card labels, then the general labels, then bare
                // train-style amounts.
                _total = findTotalTokens(sSource, asHotelAmountPatterns, catType, 0);

                if (_total.Total == 0)
                    _total = findTotalTokens(sSource, asNonTipAmountPatterns, catType, 0);

                if (_total.Total == 0)
                    {
                    // The same unlabelled fallback as for transportation.
                    _total = findTotalTokens(sSource, asTrainNumberPatterns, catType, 1);
                    if (_total.Total == 0)
                        {
                        _total = findTotalTokens(sSource, asTrainNumberPatterns_WITH_SPACES, catType, 1);
                        }
                    }
                break;

                //Restaurant
                case NeatReceiptExpenseCategory.Meals_Restaurants:
                // The tip set includes pre-tip and base labels. The largest amount found wins,
                // which is usually the tipped total.
                _total = findTotalTokens(sSource, asTipAmountPatterns, catType, 0);
                break;

                //All the rest
                case NeatReceiptExpenseCategory.Entertainment:
                case NeatReceiptExpenseCategory.Utilties:
                case NeatReceiptExpenseCategory.Taxi:
                case NeatReceiptExpenseCategory.Postal_Shipping:
                case NeatReceiptExpenseCategory.Phone_Telecom:
                case NeatReceiptExpenseCategory.Fuel_Auto:
                default:
                // Also reached for None, the category of the parameterless constructor.
                _total = findTotalTokens(sSource, asNonTipAmountPatterns, catType, 0);
                break;
                }

            return _total;
            }

        //main strategy
        private PossibleTotal CashStrategy(string input, NeatReceiptExpenseCategory catType)
            {
            // Computes tendered minus change. For example, 20.00 tendered with 7.50 change gives
            // 12.50. The input is not upper-cased here either.
            string sSource = input;

            PossibleTotal tendered = findTotalTokens(sSource, asTenderedPatterns, catType, 0);
            // A zero change falls back to the DUE labels.
            PossibleTotal change = findTotalTokens(sSource, asChangePatterns, catType, 0);

            if (change.Total == 0)
                {
                change = findTotalTokens(sSource, asChangeBackupPatterns, catType, 0);
                }

            float ret;
            PossibleTotal total = new PossibleTotal();
            // When both amounts are negative their raw difference is used. Otherwise magnitudes
            // are subtracted, so tendered 20 with change -7.5 still gives 12.5.
            if (tendered.Total < 0 && change.Total < 0)
                ret = tendered.Total - change.Total;
            else
                ret = Math.Abs(tendered.Total) - Math.Abs(change.Total);

            total.Total = ret;
            total.OriginalText = total.Total.ToString();

            // The result counts as having a dollar sign if either part had one.
            if ((tendered.DollarSign == 1) || (change.DollarSign == 1))
                total.DollarSign = 1;

            // A positive result is kept. A negative result is kept only when no change was found.
            // For example, tendered 0 with change 5 gives -5 with non-zero change, so the result
            // is zero.
            if (total.Total > 0 || (total.Total < 0 && change.Total == 0))
                return total;
            else
                return new PossibleTotal(0);
            }

        /// <summary>
        /// This falls back to the restaurant patterns when the given expense category finds nothing
        /// </summary>
        /// <param name="input"></param>
        /// <param name="catType"></param>
        /// <returns></returns>
        private PossibleTotal UnknownExpensecategoryStrategy(string input, NeatReceiptExpenseCategory catType)
            {
            // Runs the known-category search once as a test. Only when that returns no text are
            // the restaurant labels tried. Otherwise this strategy returns zero, which ParseTotal
            // drops, because the known-category result is already present.
            if (KnownExpensecategoryStrategy(input, catType).OriginalText == null)
                return KnownExpensecategoryStrategy(input, NeatReceiptExpenseCategory.Meals_Restaurants);
            return new PossibleTotal(0);
            }



        //main strategy
        private PossibleTotal CashOnlyStrategy(string input, NeatReceiptExpenseCategory catType)
            {
            string sSource = input;

            // Takes the largest amount next to a CASH, PD or MONTANT DU label.
            return findTotalTokens(sSource, asCashPatterns, catType, 0);
            }

        //finds all the numbers, normalizes them and clusters them;
        //the biggest cluster (fewest odd characters on a tie) gives its highest value
        private PossibleTotal ClusterStrategy(string input, NeatReceiptExpenseCategory catType)
            {
            // Each row holds three features of one number match: parsed value, odd-character count
            // and raw length. The rows are normalized together and grouped, and the winning group
            // supplies its largest value.
            List<double[]> list = new List<double[]>();
            // Match all numbers (for good and best receipts)
            string sNoMatch = @"(?<!SUB.*)(?<!CASH.*)(?<!CHANGE.*)(?<!DATE.*)(?<!\bIP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!C[O0][UH0O]P[O0]NS.*)(?<!SAV(E|ING).*)";

            // Every pattern scans the whole input, so a number matched by two patterns adds two
            // rows to the dataset. Each pattern is prefixed with sNoMatch, so a number is skipped
            // when SUB, CASH, CHANGE, TAX, DATE, COUPONS, SAVE or a similar word sits earlier on
            // its line.
            foreach (string s in asNumberPatterns)
                {
                // The search is case-insensitive, unlike the label searches.
                Match matches = System.Text.RegularExpressions.Regex.Match(input, sNoMatch + s, RegexOptions.IgnoreCase);

                while (matches.Length > 0)
                    {
                    try
                        {
                        //Begin normalization
                        List<double> values = new List<double>();

                        // A match that CleanString cannot turn into a number makes Parse throw,
                        // and the catch skips that match.
                        values.Add(double.Parse(CleanString(matches.ToString()), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture));   //#1 - value to be used
                        // Odd characters are those other than digits and '.', such as the space in
                        // '12 .50', which counts 1.
                        values.Add((double)System.Text.RegularExpressions.Regex.Matches(matches.ToString(), @"[^\d.]").Count);  //#2 - number of odd chars
                        values.Add((double)matches.ToString().Length);
                        // Normalization.SimpleNormalization rescales the three values. The code
                        // below reads them back with SimpleDenormalization.
                        list.Add(Normalization.SimpleNormalization(values).ToArray());
                        //End normalization
                        }
                    catch
                        {
                        }

                    matches = matches.NextMatch();
                    }

                }

            // With no parsable number the strategy returns zero.
            if (list.Count > 0)
                {
                Matrix dataset = new Matrix(list.ToArray());
                PossibleTotal result = new PossibleTotal();

                if (list.Count > 0)
                    {
                    // qt.ClusterDataSet, built with 0.5, returns the clusters ranked below. Only
                    // each cluster's Nodes are read.
                    QT qt = new QT(0.5);
                    List<Cluster> clusterSet = qt.ClusterDataSet(dataset);

                    double bestMean = 0;
                    Cluster bestCluster = null;
                    foreach (Cluster cl in clusterSet)
                        {
                        // Mean odd-character count of the cluster, so clusters of cleaner numbers
                        // are preferred.
                        double mean = 0; //2nd Dimension mean (# odd characters mean -> preferred [0])
                        foreach (double[] node in cl.Nodes)
                            mean += Normalization.SimpleDenormalization(node[1]);
                        mean /= cl.Nodes.Count;

                        //only clusters at least as big as the best one so far are considered
                        if (bestCluster == null || cl.Nodes.Count >= bestCluster.Nodes.Count)
                            {
                            double maxValue = 0;
                            double oddChars = 0;
                            foreach (double[] node in cl.Nodes)
                                {
                                double value = Normalization.SimpleDenormalization(node[0]);
                                if (value > maxValue || (value == maxValue && Normalization.SimpleDenormalization(node[1]) < oddChars))
                                    {
                                    maxValue = value;
                                    oddChars = Normalization.SimpleDenormalization(node[1]);
                                    }
                                }

                            // A larger cluster wins. With equal size the lower odd-character mean
                            // wins, and with that equal too the larger top value wins. For
                            // example, two clusters of three with means 0 and 1 give the one with
                            // mean 0.
                            if (bestCluster == null || cl.Nodes.Count > bestCluster.Nodes.Count
                                || (cl.Nodes.Count == bestCluster.Nodes.Count && (mean < bestMean || (mean == bestMean && maxValue > result.Total))))
                                {
                                // The value is rounded to cents and formatted with two decimals.
                                result.Total = (float)System.Math.Round(maxValue, 2);
                                result.OriginalText = string.Format("{0:F2}", result.Total);
                                // One trailing space per odd character records how noisy the
                                // chosen number was.
                                for (int i = 0; i < (int)oddChars; i++)
                                    {
                                    result.OriginalText += " ";
                                    }
                                bestMean = mean;
                                bestCluster = cl;
                                }
                            }
                        }

                    }
                return result;
                }
            else
                return new PossibleTotal(0);
            }

        /// <summary>
        /// Searches labelled-free with the last-resort patterns and the transportation amount
        /// patterns. Negative totals and totals above 500 are discarded, so 750.00 yields zero.
        /// </summary>
        private PossibleTotal LastResortStrategy(string input, NeatReceiptExpenseCategory catType)
            {
            string sTemp = input;
            //Find Total with Last Resort patterns
            PossibleTotal _total = findTotalTokens(sTemp, sLastResortPatterns, NeatReceiptExpenseCategory.Transportation, 1);

            // The 500 bound is tighter than MAX_AMOUNT and applies only to this strategy.
            if (_total.Total < 0 || _total.Total > 500) //500 may not be a fixed number but the argument that follows it seems valid
                {
                _total.OriginalText = null;
                _total.Total = 0;
                }
            return _total;
            }

        private PossibleTotal FindAnyNumberstrategy(string input, NeatReceiptExpenseCategory eExCatType)
            {
            float tmp = 0;
            PossibleTotal pt = new PossibleTotal();
            // The same exclusion prefix as ClusterStrategy, so numbers after SUB, CASH, TAX and
            // similar words on their line are ignored.
            string noMatch = @"(?<!SUB.*)(?<!CASH.*)(?<!CHANGE.*)(?<!DATE.*)(?<!\bIP.*)(?<!ADDR.*)(?<!CODE.*)(?<!AUTH(?!.*\$.*).*)(?<!TAX.*)(?<!INSURANCE.*)(?<!EXCESS.*)(?<!LIABILITY.*)(?<!LIMIT.*)(?<!BAG.*)(?<!CONF.*)(?<!DISCOUNT.*)(?<!APPROVAL.*)(?<!C[O0][UH0O]P[O0]NS.*)(?<!SAV(E|ING).*)";
            foreach (string s in asNumberPatterns)
                {
                Match matches = System.Text.RegularExpressions.Regex.Match(input, noMatch + s, RegexOptions.IgnoreCase);

                while (matches.Length > 0)
                    {
                    // Matches that CleanString cannot make into a float are skipped.
                    if (float.TryParse(CleanString(matches.ToString()), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tmp))
                        {
                        // pt.Total starts at 0, so only positive values are kept, and the largest
                        // one across all patterns wins, with its raw match text.
                        if (tmp > pt.Total)
                            {
                            pt.Total = tmp;
                            pt.OriginalText = matches.ToString();
                            }
                        }

                    matches = matches.NextMatch();
                    }

                }

            return pt;
            }

        #endregion

        #region ----------END OF STRATEGIES SECTION----------

        /// <summary>
        /// For each pattern, searches repeatedly through the text, cuts out the candidate amount
        /// text for every label match, and parses it. It keeps the amount with the largest absolute
        /// value that does not exceed MAX_AMOUNT. With flag 0 the candidate runs from the label to
        /// the end of its line; with flag 1 the search starts at the first plain two-decimal
        /// amount. Returns a zero total with null text when nothing parses.
        /// </summary>
        private PossibleTotal findTotalTokens(string sSource, string[] asPatterns, NeatReceiptExpenseCategory catType, int LastResortFlag)
            {
            PossibleTotal possibleAmount = new PossibleTotal();
            // Null text means no amount has been kept yet, which lets the first parsed amount
            // through the comparison below.
            PossibleTotal finalAmount = new PossibleTotal(0.0f);



            // Every pattern starts over from the full text, because the loop shortens sSource as
            // it goes.
            string sBackup = sSource;
            Match m;
            int dollarSign = 0;

            foreach (string s in asPatterns)
                {
                sSource = sBackup;

                do
                    {
                    // Upper-casing lets lower-case receipt text meet the capital-letter labels.
                    // Indices taken from this match are then used on the original-case text.
                    m = System.Text.RegularExpressions.Regex.Match(sSource.ToUpper(), s);

                    if (m.Length > 0)
                        {
                        string temp;

                        //No pattern is met before activating last resort method
                        if (LastResortFlag == 1)
                            {
                            //Searching for the first appearance of the "regular number"
                            Match m1 = Match.Empty;
                            // If there is no such amount, Index is 0 and nothing is cut.
                            m1 = System.Text.RegularExpressions.Regex.Match(sSource, sRegularNumber);
                            // The cut removes earlier text, so lookbehind exclusions no longer see
                            // words that came before that amount.
                            sSource = sSource.Substring(m1.Index);
                            // Matched on the original-case text. An empty match ends the search
                            // with this pattern.
                            m = System.Text.RegularExpressions.Regex.Match(sSource, s);
                            if (m.ToString() == "")
                                {
                                break;
                                }
                            temp = m.ToString();
                            }
                        else
                            {
                            // The candidate runs from the label to the next line break, or to the
                            // end of the text.
                            Match endLine = Regex.Match(sSource.Substring(m.Index), @"\r?\n");
                            int endIndex;
                            if (endLine.Length > 0)
                                {
                                endIndex = endLine.Index + m.Index;
                                }
                            else
                                {
                                endIndex = sSource.Length;
                                }
                            temp = sSource.Substring(m.Index, endIndex - m.Index);



                            //Added so we could get formats like this:
                            //                               Sales  XX XXX, XXX.
                            //                                       XX31
                            if (!System.Text.RegularExpressions.Regex.IsMatch(temp, "\\d"))
                                {
                                // When the label's line has no digit, look at the following line
                                // up to the newline after its first digit. For
                                // 'TOTAL\r\n$12.50\r\n' this gives '$12.50' joined to 'TOTAL'.
                                int newFind = endIndex < sSource.Length ? Regex.Match(sSource.Substring(endIndex + 1), "\\d").Index + endIndex + 1 : sSource.Length;
                                int possNewEnd = sSource.IndexOf("\n", newFind);

                                int AAAA = possNewEnd - endIndex;
                                // This holds only when a newline after that digit exists.
                                if (AAAA > 0 && endIndex + (possNewEnd - endIndex) < sSource.Length)
                                    {
                                    // Temporarily remove the '\r' to make it easier to check for a LF.  Since these poorly-
                                    // formed lines are ~3 chars, the overhead is negligible.
                                    string possNew = sSource.Substring(endIndex, possNewEnd - endIndex).Replace("\r\n", "");

                                    //make sure that the first char of the new "possNew" is on the same line
                                    //because of in a situation like this, it could create error:
                                    // B-W-INC
                                    // TOTAL .............................. 5.49
                                    // HA-UNH LF
                                    // EA-COCONUT PINTA COLADA 6 OZ.  LF
                                    if (!System.Text.RegularExpressions.Regex.IsMatch(possNew, @"\$"))
                                        possNew = "";
                                    //make sure that the first char of the new "possNew" is not a letter
                                    if (!System.Text.RegularExpressions.Regex.IsMatch(possNew, "[A-Za-z]"))
                                        temp = temp + " " + possNew;
                                    }

                                // Joined next-line text can break a card label's line rules, for
                                // example with a 4+ digit run. In that case the candidate falls
                                // back to the bare label match.
                                foreach (string creditCardPattern in asCreditCardPatterns)
                                    {
                                    if (s == creditCardPattern && !System.Text.RegularExpressions.Regex.IsMatch(temp, s))
                                        {
                                        temp = m.ToString();
                                        break;
                                        }
                                    }
                                }
                            }


                        // Masked lines such as 'XXXX' or '****', and runs of '$', are cut back to
                        // the label alone, so that line's digits are not read.
                        if (temp.Contains("XXXX") || temp.Contains("****") || System.Text.RegularExpressions.Regex.IsMatch(temp, @"\${2,}"))
                            temp = m.ToString();

                        // Lines mentioning SERVER, EXP, ACCT, REFUSE or TEND along with a digit
                        // are skipped.
                        if (IsValidString(temp))
                            {
                            //Proper Amount extracted 
                            if (catType == NeatReceiptExpenseCategory.Transportation)
                                //transport.. 
                                possibleAmount = parseAmount(temp, asTrainNumberPatterns, dollarSign);
                            else
                                //everything else
                                possibleAmount = parseAmount(temp, asNumberPatterns, dollarSign);

                            // Only the upper bound is checked here, so negative amounts of any
                            // size pass this step.
                            if (possibleAmount.Total <= MAX_AMOUNT)
                                {
                                // The largest magnitude wins. TOTAL 12.50 and BALANCE -15.00 on
                                // one receipt leave -15.00.
                                if (finalAmount.OriginalText == null || Math.Abs(possibleAmount.Total) > Math.Abs(finalAmount.Total))
                                    finalAmount = possibleAmount;
                                }
                            }
                        }

                    // Drops everything up to the end of this match, so the next search only sees
                    // later text. The loop goes on while the previous match object has a successor
                    // in the longer text it came from.
                    sSource = sSource.Substring(m.Index + m.Length, sSource.Length - (m.Index + m.Length));
                    m = m.NextMatch();
                    }
                while (m.Length > 0);
                }
            // A zero total with null text is how every caller recognises 'nothing found'.
            if (finalAmount.OriginalText == null)
                return new PossibleTotal(0.0f);
            else
                return finalAmount;
            }

        /// <summary>
        /// Turns a candidate line into one amount. It removes quantity-price pairs, cuts at the
        /// first wide gap after the first digit, trims to the digit span, and normalizes
        /// separators. It detects a '-' or parenthesis sign, then parses with the first matching
        /// pattern. If that parse fails it falls back to DeepClean and then to a whole number.
        /// DollarSign is set when '$' was present and the amount is non-zero.
        /// </summary>
        private PossibleTotal parseAmount(string sSource, string[] asPatterns, int dollarSign)
            {
            string sAmount = null;
            float amount;
            bool isNeg = false;
            PossibleTotal possibleAmount = new PossibleTotal();

            // Checked before any cleanup, so a '$' anywhere in the candidate line counts.
            Match dollarMatch = Regex.Match(sSource, @"\$");

            // For example, '2 @ 5.99  11.98' becomes '  11.98'. Only prices with a single digit
            // before the separator are removed.
            sSource = Regex.Replace(sSource, @"(\b\d\s{0,1}|)@\s{0,1}\d.\d{1,2}\b", "", RegexOptions.ExplicitCapture);
            //Clean up "3 @ $74.57 on 3/06/2006 11:18:03 AM", leave the "$74.57"

            Match m = Regex.Match(sSource, @"\d");
            if (m.Index != (-1))    //It has Digits
                {
                // Cuts at the first run of two or more whitespace characters after the first
                // digit. For example, 'TOTAL  12.50   TAX 1.00' becomes 'TOTAL  12.50'.
                foreach (Match letter in Regex.Matches(sSource.Substring(m.Index), @"\s+"))  //every instance of empty space, trim anything after that
                    {
                    if (letter.Length > 1)  //If there is an empty space by itself, go on to the next ones
                        {
                        sSource = sSource.Substring(0, m.Index + letter.Index);
                        break;
                        }
                    }
                }

            // Text whose first digit begins a '00' pair, such as '00.50' or '#0012', is refused
            // outright.
            if (System.Text.RegularExpressions.Regex.IsMatch(sSource, @"\d+")
                && System.Text.RegularExpressions.Regex.IsMatch(sSource, @"0{2}")
                && System.Text.RegularExpressions.Regex.Match(sSource, @"\d").Index == System.Text.RegularExpressions.Regex.Match(sSource, @"0{2}").Index)
                return new PossibleTotal();

            try
                {
                // The unchanged text is kept for sign detection. The next step then drops anything
                // from a letter onward once '$' and a digit have appeared, so '$12.50 REF 4411'
                // keeps '$12.50 '.
                string sOriginalText = sSource;
                //Bug Fix - 70395 000
                sSource = Regex.Replace(sSource, @"(?<=\$\d.*)[a-zA-Z].*\d.*", "");

                // Trims to the span from the first to the last digit, which removes the label and
                // trailing text.
                MatchCollection numberPositions = Regex.Matches(sSource, @"\d");
                if (numberPositions.Count == 1)
                    sSource = sSource.Substring(numberPositions[0].Index);
                else if (numberPositions.Count > 1)
                    sSource = sSource.Substring(numberPositions[0].Index, numberPositions[numberPositions.Count - 1].Index - numberPositions[0].Index + 1);

                // Applies when the first separator run is a single character. For '12 .50' the
                // spaces are dropped, giving '12.50'. For '1234 5.67' dropping spaces would leave
                // five digits before '.', so the text is cut from its first whitespace instead. If
                // there is no whitespace, Index is 0 and nothing changes.
                if (Regex.Match(sSource, @"[-_.!]+").Length == 1)   //two different spacers dectected, we are going to try to delete the whitespaces and see if it helps
                    {
                    string sTemp = sSource.Replace(" ", "");
                    if (sTemp != sSource && (!Regex.IsMatch(sTemp, @"\d{4,}\.")))
                        sSource = sTemp;
                    else
                        {
                        Match mLastResort = Regex.Match(sSource, @"\s");
                        sSource = sSource.Substring(mLastResort.Index);
                        }
                    }

                // Every run of '-', '_', '.' or '!' becomes one '.', so '12-50' reads as '12.50'.
                sSource = Regex.Replace(sSource, @"[-_.!]+", ".");

                //sOriginalText Values:
                //2.99, 2.99,-, -2.99, (2.99)
                if (sOriginalText.Trim().EndsWith("-"))
                    isNeg = true;
                else
                    {
                    // Negative when the trimmed text ends with '-', or when the text before the
                    // first digit (with S, $ and spaces removed) ends with '-'. It is also
                    // negative when that text ends with '(' and the text ends with ')'. 'TOTAL
                    // -$2.99' and 'BAL ($2.99)' both count as negative. Text with no digit throws
                    // here, and the catch leaves the sign positive.
                    string sPrefix = sOriginalText.Substring(0, numberPositions[0].Index);
                    sPrefix = Regex.Replace(sPrefix.ToUpper(), @"[S$]", "");
                    sPrefix = sPrefix.Replace(" ", ""); //yeah I replace all the whitespaces, no big reason
                    if (sPrefix.EndsWith("-") || (sPrefix.EndsWith("(") && sOriginalText.EndsWith(")")))
                        isNeg = true;
                    }
                //end sOriginalText Negative Detection

                //catch the ridiculous amount of long number dates. START fix Bug id 36604
                if (Regex.Match(sSource, @"\d+").Length == sSource.Length)
                    if (sSource.Length == 5 || sSource[0] == '0')
                        return new PossibleTotal();
                //END fix

                }
            catch
                {
                }


            // CleanString never returns null, so the first pattern that matches decides the
            // amount.
            foreach (string s in asPatterns)
                {
                Match match = System.Text.RegularExpressions.Regex.Match(sSource, s);
                if (match.Length > 0)
                    {
                    sAmount = match.ToString();
                    sAmount = CleanString(sAmount);
                    if (sAmount != null)
                        break;
                    }
                }

            // Parsed with the invariant culture, so '.' is the decimal mark and ',' the thousands
            // mark.
            if (float.TryParse(sAmount, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out amount))
                {
                possibleAmount.Total = amount;
                possibleAmount.OriginalText = sAmount;
                }
            else
                {
                // DeepClean returns an empty string when the digits are missing or spread over
                // more than 20 characters.
                sAmount = DeepClean(sSource);
                sSource = Regex.Replace(sSource, @"[-_]", ".");
                sSource = sSource.Replace(" ", "");
                sSource = ReplaceLastComma(sSource);
                if (sAmount == "")
                    {
                    // The last fallback is a whole number of 1-4 digits, taken from the text with
                    // spaces removed.
                    Match mWholeNumber = Regex.Match(sSource, sWholeNumberPattern);
                    if (mWholeNumber.Length > 0)
                        sAmount = sSource.Substring(mWholeNumber.Index, mWholeNumber.Length);
                    }



                if (float.TryParse(sAmount, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out amount))
                    {
                    possibleAmount.Total = amount;
                    possibleAmount.OriginalText = sAmount;
                    }
                else
                    {
                    possibleAmount.Total = 0;
                    }
                }

            //Finalize any Negative Results
            if (isNeg)
                {
                // Negation comes after parsing, so the sign shown in OriginalText is always added
                // here.
                possibleAmount.Total = possibleAmount.Total * -1;
                possibleAmount.OriginalText = '-' + possibleAmount.OriginalText;
                }


            // The dollarSign argument lets a caller force the flag. The only caller shown passes
            // 0.
            if (dollarMatch.Length > 0 || dollarSign != 0)
                if (possibleAmount.Total != 0)
                    possibleAmount.DollarSign = 1;
            return possibleAmount;
            }







        /// <summary>
        /// Makes every separator run a comma and then restores the last comma as the decimal point.
        /// For example, '1,234.56' becomes '1,234,56' and then '1,234.56', which parses as 1234.56.
        /// A lone '1,234', however, becomes '1.234'.
        /// </summary>
        private string CleanString(string sAmount)
            {
            sAmount = sAmount.Trim();
            // Spaces count as separators too, so '12 50' becomes '12.50'.
            sAmount = Regex.Replace(sAmount, @"[-_.! ]+", ",");
            sAmount = ReplaceLastComma(sAmount);
            return sAmount;
            }

        /// <summary>
        /// Last-chance repair of OCR-damaged numbers. It takes the span from the first to the last
        /// usable digit, blanks non-numeric characters, and then either joins pieces around one
        /// decimal point or turns a single gap into one. For example, '3 5 . 7 6' gives '35.76'. It
        /// returns an empty string when no usable span exists.
        /// </summary>
        private string DeepClean(string sSource)
            {
            string cleanedText = string.Empty;
            string sRight;
            int leftMostAlpha = 0;
            int start;
            int diff;
            int rightMostNumber;
            Match m;
            // With no usable digit, Index is 0.
            m = Regex.Match(sSource, sNumber);      //sNumber  digit, not a date or @ price
            leftMostAlpha = m.Index;    // find first digit not a date and not a @price match, could be for example first digit of "2 @ 18.99" 
            //     or first digit of Date. 

            start = leftMostAlpha + 1;  //start looking at next character

            sRight = sSource.Substring(start, (sSource.Length - start));//what follows ie rest of string
            // The right-to-left search finds the last usable digit.
            Match mRightMostNumber = Regex.Match(sSource, sNumber, RegexOptions.RightToLeft);
            rightMostNumber = mRightMostNumber.Index;
            // An index of 0 covers both no digit at all and a single digit at the start; either
            // way the result is empty.
            if (rightMostNumber == 0)
                {
                cleanedText = "";
                return cleanedText;
                }
            diff = rightMostNumber - leftMostAlpha;
            // Digits spread over more than 20 characters are treated as unrelated and rejected.
            if (diff > 20) //there is junk somewhere
            {
                cleanedText = "";
                return cleanedText;
            }

            diff++; //because of zero index
            // The span is inclusive of the last digit because of the increment above.
            cleanedText = sSource.Substring(leftMostAlpha, diff);
            // move non digits to X positions
            cleanedText = ReplaceOCRMisfits(cleanedText); //"1,.654" --> "1,   654"


            //cleanedText now contains a string, it has a decimal split somwhere

            if (cleanedText.IndexOf(".", 0, cleanedText.Length) > 0 || cleanedText.IndexOf("-", 0, cleanedText.Length) > 0 || cleanedText.IndexOf("_", 0, cleanedText.Length) > 0)    //there is a fractional split
                cleanedText = YesDecimalClean(cleanedText); //"1  34.57" --> "1  34.5  76.57" will give you 1 26.57
            else
                cleanedText = NoDecimalClean(cleanedText);  //"35   76" will give you "35   76"

            return cleanedText;
            }


        private string YesDecimalClean(string sBrokenNumber)
            {

            // Removes all whitespace and then keeps the text before any second '.'. For example,
            // '12.5 0.3' becomes '12.50.3' and then '12.50'.
            sBrokenNumber = Regex.Replace(sBrokenNumber, @"\s*", "");
            sBrokenNumber = Regex.Replace(sBrokenNumber, @"[-_]+", ".");
            int p = sBrokenNumber.IndexOf(".");
            if (p > 0)
                {
                // Nothing is cut when there is no second point.
                int p2 = sBrokenNumber.IndexOf(".", p + 1);
                if (p2 > 0)
                    sBrokenNumber = sBrokenNumber.Substring(0, p2); //" 1  34.57  5.   76.57" will give use "1      34.57  5."
                //" 134.57  5." will give use "134.57  5."
                //" 1  34.57  5.   76.57" before processing
                }

            return sBrokenNumber;
            }

        private string NoDecimalClean(string sBrokenNumber)
            { // no decimals
            for (int i = 0; i < asDeepCleanPatterns.Length; i++)
                {
                Match m = Regex.Match(sBrokenNumber, asDeepCleanPatterns[i]);
                if (m.Length > 0)
                    {
                    sBrokenNumber = Regex.Replace(sBrokenNumber, @" +", " ");
                    // Applies only when exactly one gap remains after collapsing spaces, so '35
                    // 76' becomes '35.76' while '1 2 3' is left alone.
                    if ((i == 0) && (Regex.Matches(sBrokenNumber, " ").Count == 1))
                        {
                        sBrokenNumber = sBrokenNumber.Replace(" ", ".");
                        return sBrokenNumber;
                        }
                    }
                }

            return sBrokenNumber;
            }


        private string ReplaceOCRMisfits(string sSource)
            {
            // S is read as 8 before the blanking below.
            sSource = sSource.Replace("S", "8");
            // Any character other than a digit, '_', '.' or whitespace becomes a space, including
            // ',' and '-'. For example, '1,S4.5O' gives '1 84.5'.
            const string sBadCharacters = @"[^0-9_\._\s]";
            string replaceChar = "";
            for (int i = 0; i < sSource.Length; i++)
                {
                replaceChar = sSource.Substring(i, 1);
                Match m = Regex.Match(replaceChar, sBadCharacters);
                if (m.Length > 0)
                    {
                    sSource = sSource.Remove(i, 1);
                    sSource = sSource.Insert(i, " ");
                    }
                }
            sSource = sSource.Replace("'", "");
            sSource = sSource.Replace("~", "");
            sSource = sSource.Replace("`", "");
            sSource = sSource.Replace("(", "");
            sSource = sSource.Replace(")", "");
            // Trimming removes spaces left where edge characters were blanked.
            sSource = sSource.Trim();
            return sSource;
            }

        /// <summary>
        /// A comma becomes the decimal point only when the text has no '.'. '12,50' becomes
        /// '12.50', while '1,234.56' is unchanged.
        /// </summary>
        private string ReplaceLastComma(string sString)
            {
            int cIndex;
            cIndex = sString.LastIndexOf(',');
            if ((cIndex != -1) && (sString.LastIndexOf('.') == -1))
                {
                sString = sString.Remove(cIndex, 1);
                sString = sString.Insert(cIndex, ".");
                }
            return sString;
            }

        private bool IsValidString(string sSource)
            {
            // EXP is excused when the earlier text on the line contains AMERICAN, and TEND covers
            // TENDERED.
            string SERVER = @"SERVER|(?<!AMERICAN.*)EXP|ACCT|REFUSE|TEND";
            if (Regex.IsMatch(sSource, SERVER) && Regex.IsMatch(sSource, "\\d"))
                return false;

            return true;
            }

        /// <summary>
        /// Refuses totals whose digits are all '1' with no decimal point in their current-culture
        /// text, such as 11 or 111. Also refuses those with null text and those whose absolute
        /// value is 10000 or more.
        /// </summary>
        private bool isValidTotal(PossibleTotal input)
            {
            //in this example all of the digits are ones, or there are no decimals (NaN )
            //7.111.11 - invalid total
            MatchCollection m = System.Text.RegularExpressions.Regex.Matches(input.Total.ToString(), @"\d");
            MatchCollection m2 = System.Text.RegularExpressions.Regex.Matches(input.Total.ToString(), @"1");
            // 1.1 passes because its text contains '.'. 11 fails.
            if (m.Count == m2.Count && !System.Text.RegularExpressions.Regex.IsMatch(input.Total.ToString(), @"\."))
                return false;

            //if not greater than zero, there may be a problem
            //if greater than 10000 (arbitrariy chosen number), the total may not actually exist
            if (input.OriginalText != null && (Math.Abs(input.Total) < MAX_AMOUNT))
                return true;
            return false;
            }
        #endregion


        /// <summary>
        /// Read by KnownExpensecategoryStrategy on each strategy run, so a new value takes effect
        /// on the next Parse.
        /// </summary>
        public NeatReceiptExpenseCategory ExpenseCategory
            {
            get
                {
                return m_expenseCategory;
                }
            set
                {
                m_expenseCategory = value;
                }
            }

        /// <summary>
        /// Read only in GetStrategies, where Cash adds the two cash strategies.
        /// </summary>
        public NeatReceiptPaymentType PaymentType
            {
            get
                {
                return m_paymentType;
                }
            set
                {
                m_paymentType = value;
                }
            }
        }
    }
