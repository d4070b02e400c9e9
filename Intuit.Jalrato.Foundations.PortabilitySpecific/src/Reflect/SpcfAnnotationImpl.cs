/*
 * Wraps a .NET attribute instance as a portable annotation: the attribute is held unchanged, its
 * runtime type serves as the annotation type, and its own ToString is reused.
 */
using System;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Reflect
{
    /// <summary>
    /// An annotation over a .NET attribute; its type is the attribute's type.
    /// </summary>
    public class SpcfAnnotationImpl : SpcfAnnotation
    {
        private readonly Attribute mEncapsulatedAttribute;

        public SpcfAnnotationImpl(Attribute attribute)
        {
            // A null attribute is rejected here, so the other members use it without checks.
            SpcfParamValidator.CheckIsNotNull(attribute, "attribute");
            mEncapsulatedAttribute = attribute;
        }

        public Attribute ToSpecific()
        {
            return mEncapsulatedAttribute;
        }

        public override Type AnnotationType()
        {
            return mEncapsulatedAttribute.GetType();
        }

        public override string ToString()
        {
            return mEncapsulatedAttribute.ToString();
        }
    }
}
