/*
 * A designer TypeConverter offers a drop-down of the names of InboxForm's private instance fields
 * whose declared type is exactly IInspectorPresenter. Standard values are always reported as
 * supported. Strings are accepted as a source type, and actual conversion is left to the base
 * TypeConverter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ElmeRen.Inbox.Verification;

namespace ElmeRen.Inbox.Controls
{
    class InspectorPresenterConverter : TypeConverter
	{
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
        {
            return true;
        }
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) 
        {
            Control control = (Control)context.Instance;

            Type type = typeof(ElmeRen.Inbox.Forms.InboxForm);
            // Reflection over InboxForm, not over the edited instance, so the list is the same
            // whatever control is being designed.
            System.Reflection.FieldInfo[] infos = type.GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance); 

            System.Diagnostics.Debug.WriteLine("found " + infos.Length + " members");

            ArrayList values = new ArrayList();

            foreach (System.Reflection.FieldInfo info in infos)
            {
               System.Reflection.FieldInfo field = type.GetField(info.Name, System.Reflection.BindingFlags.Instance);

                System.Diagnostics.Debug.WriteLine(info.Name + " is " + info.FieldType);
                // An exact type match: fields declared as a concrete presenter class or another
                // interface are not listed.
                if(info.FieldType ==  typeof(IInspectorPresenter))
                    values.Add(info.Name);

            }

            // Since GetStandardValuesExclusive is not overridden, the base default lets the
            // designer accept values outside this list.
            return new TypeConverter.StandardValuesCollection(values);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
        {
            // String is reported as convertible; any other source type falls back to the base
            // rule.
            if(sourceType == typeof(string)) 
                return true;
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) 
        { 
            return base.ConvertFrom(context, culture, value);
        } 

	}
}
