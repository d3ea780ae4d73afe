/*
 * Defines the generic contract that a receipt engine implements to produce its six field parsers,
 * each typed to the field it fills. The type parameters come in parser and field pairs, and the
 * constraints tie each parser to its own field type. A closed subclass, such as the Neat factory,
 * therefore cannot pair a tax parser with a date field.
 */
using PriteNia.DocumentEngines;

namespace PriteNia.DocumentEngines.Receipt
{
    public abstract class ReceiptParserFactoryBase <TTotalParser, TTotalField, TVendorParser, TVendorField, TTaxParser, TTaxField, TDateParser, TDateField, TExpenseCatParser, TExpenseCatField, TPaymentParser, TPaymentField> : 
        FieldParserFactory, 
        IReceiptParserFactoryBase <TTotalParser, TTotalField, TVendorParser, TVendorField, TTaxParser, TTaxField, TDateParser, TDateField, TExpenseCatParser, TExpenseCatField, TPaymentParser, TPaymentField> 
        where TTotalParser : IReceiptTotalParserBase<TTotalField> where TTotalField : IReceiptTotalField where TVendorParser : IReceiptVendorParserBase<TVendorField> where TVendorField : IReceiptVendorField where TTaxParser : IReceiptTaxParserBase<TTaxField> where TTaxField : IReceiptTaxField where TDateParser : IReceiptDateParserBase<TDateField> where TDateField : IReceiptDateField where TExpenseCatParser : IReceiptExpenseCategoryParserBase<TExpenseCatField> where TExpenseCatField : IReceiptExpenseCategoryField where TPaymentParser : IReceiptPaymentParserBase<TPaymentField> where TPaymentField : IReceiptPaymentField
    {
        /// <summary>
        /// Every concrete factory must override all six methods, because none of them has a default
        /// body.
        /// </summary>
        public abstract TTotalParser CreateTotalParser();
        public abstract TVendorParser CreateVendorParser();
        public abstract TTaxParser CreateTaxParser();
        public abstract TDateParser CreateDateParser();
        public abstract TExpenseCatParser CreateExpenseCategoryParser();
        public abstract TPaymentParser CreatePaymentParser();
    }
}
