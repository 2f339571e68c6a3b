/*
 * Attribute that attaches one string to whatever it decorates, readable later through Value.
 */
using System;

namespace Aliyun.OSS.Util
{
    internal sealed class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
