/*
 * Holds id/value and name/value argument lists and turns them into CodeDOM expressions through
 * ICodeDomParameter. IDValue is a serializable pair of a short id and an object value, with a copy
 * constructor. IDValuesParameter and NameValuesParameter each gather entries in a list, via a
 * constructor or Add, and GetExpression turns them into an array creation expression whose
 * elements are constructor calls, such as new IDValue[] { new IDValue(1, "a"), new IDValue(2, 3.5)
 * }. Each id, name and value is wrapped in a CodePrimitiveExpression, so code can only be
 * generated for primitives, strings or null.
 */
using System;
using System.Collections.Generic;
using System.CodeDom;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using CtxMgr = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    // some commands need parameters that are not contained in method file.
    // so the paramter passed from GUI card
    // while this struct is a kind of KeyValuePair<short, object>

    [Serializable]
    public struct IDValue
    {
        public IDValue(short id, object value)
        { m_id = id; m_value = value; }

        /// <summary>
        /// Copies the id and the reference held in Value; the object it points to is shared, not
        /// cloned.
        /// </summary>
        public IDValue(IDValue iv)
        { m_id = iv.m_id; m_value = iv.m_value; }

        public short ID
        { get { return m_id; } }

        public object Value
        { get { return m_value; } }

        short m_id;
        object m_value;
    }

    class IDValuesParameter : ICodeDomParameter
    {
        List<IDValue> attributes;

        internal IDValuesParameter()
        {
            attributes = new List<IDValue>();
        }

        /// <summary>
        /// Each entry is rebuilt from its ID and Value into a list owned by this instance; an empty
        /// sequence gives an empty array expression.
        /// </summary>
        internal IDValuesParameter(IEnumerable<IDValue> ivs)
        {
            attributes = new List<IDValue>();
            
            foreach (IDValue iv in ivs)
                attributes.Add(new IDValue(iv.ID, iv.Value));
        }

        internal void Add(short id, object value)
        {
            attributes.Add(new IDValue(id, value));
        }

        CodeExpression ICodeDomParameter.GetExpression()
        {
            List<CodeExpression> arrayCreateParams = new List<CodeExpression>();
            foreach (IDValue iv in attributes)
            {
                List<CodeExpression> objectCreateParams = new List<CodeExpression>();
                objectCreateParams.Add(new CodePrimitiveExpression(iv.ID));
                // The value is emitted as a literal, so a value of a type that is not a primitive,
                // string or null cannot be written out as code.
                objectCreateParams.Add(new CodePrimitiveExpression(iv.Value));
                CodeObjectCreateExpression objCreate = 
                    new CodeObjectCreateExpression(typeof(IDValue), objectCreateParams.ToArray());
                arrayCreateParams.Add(objCreate);
            }
            // The element count and order match the attributes list exactly.
            return new CodeArrayCreateExpression(typeof(IDValue), arrayCreateParams.ToArray());
        }
    }

    class NameValuesParameter : ICodeDomParameter
    {
        List<CtxMgr.NameValue> attributes;

        internal NameValuesParameter()
        {
            attributes = new List<CtxMgr.NameValue>();
        }

        internal NameValuesParameter(IEnumerable<CtxMgr.NameValue> nvs)
        {
            attributes = new List<CtxMgr.NameValue>();

            // Entries are copied into a new list, so later changes to the source sequence do not
            // affect this parameter.
            foreach (CtxMgr.NameValue nv in nvs)
                attributes.Add(new CtxMgr.NameValue(nv.Name, nv.Value));
        }

        internal void Add(string name, object value)
        {
            attributes.Add(new CtxMgr.NameValue(name, value));
        }

        CodeExpression ICodeDomParameter.GetExpression()
        {
            List<CodeExpression> arrayCreateParams = new List<CodeExpression>();
            foreach (CtxMgr.NameValue nv in attributes)
            {
                List<CodeExpression> objectCreateParams = new List<CodeExpression>();
                objectCreateParams.Add(new CodePrimitiveExpression(nv.Name));
                // As with IDValue, the value must be a primitive, string or null to be emitted as
                // a literal.
                objectCreateParams.Add(new CodePrimitiveExpression(nv.Value));
                CodeObjectCreateExpression objCreate =
                    new CodeObjectCreateExpression(typeof(CtxMgr.NameValue), objectCreateParams.ToArray());
                arrayCreateParams.Add(objCreate);
            }
            return new CodeArrayCreateExpression(typeof(CtxMgr.NameValue), arrayCreateParams.ToArray());
        }
    }
}
