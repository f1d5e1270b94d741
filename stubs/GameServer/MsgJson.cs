// Plain stand-in for the game's server: shows a message's public fields as JSON and fills them from JSON, by
// reflection (scalars and strings, nested messages, List<T> of either).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using ProtoBuf.Net;

namespace GameServer
{
    public static class MsgJson
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
        };

        /// <summary>"MsgName {fields}".</summary>
        public static string Describe(Msg msg)
        {
            return msg.GetType().Name + " " + JsonSerializer.Serialize(ToTree(msg), Options);
        }

        /// <summary>Sets the message's fields named in the JSON object; throws JsonException on a mismatch.</summary>
        public static void Fill(Msg msg, string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                FillObject(msg, document.RootElement);
            }
        }

        private static object ToTree(object value)
        {
            if (value is Msg)
            {
                Dictionary<string, object> fields = new Dictionary<string, object>();
                foreach (MemberInfo member in Members(value.GetType()))
                {
                    fields[member.Name] = ToTree(Get(member, value));
                }
                return fields;
            }
            if (value is IList && !(value is string))
            {
                List<object> items = new List<object>();
                foreach (object item in (IList)value)
                {
                    items.Add(ToTree(item));
                }
                return items;
            }
            return value;
        }

        private static void FillObject(object target, JsonElement json)
        {
            if (json.ValueKind != JsonValueKind.Object)
            {
                throw new JsonException("expected an object for " + target.GetType().Name);
            }
            foreach (JsonProperty property in json.EnumerateObject())
            {
                MemberInfo member = Array.Find(Members(target.GetType()), m => m.Name == property.Name);
                if (member == null)
                {
                    throw new JsonException(target.GetType().Name + " has no field " + property.Name);
                }
                object value = Convert(MemberType(member), Get(member, target), property.Value);
                FieldInfo field = member as FieldInfo;
                if (field == null ? ((PropertyInfo)member).CanWrite : !field.IsInitOnly)
                {
                    Set(member, target, value);
                }
            }
        }

        private static object Convert(Type type, object current, JsonElement json)
        {
            if (typeof(Msg).IsAssignableFrom(type))
            {
                object msg = current ?? Activator.CreateInstance(type);
                FillObject(msg, json);
                return msg;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                if (json.ValueKind != JsonValueKind.Array)
                {
                    throw new JsonException("expected an array for " + type.Name);
                }
                IList list = (IList)(current ?? Activator.CreateInstance(type));
                list.Clear();
                foreach (JsonElement item in json.EnumerateArray())
                {
                    list.Add(Convert(type.GetGenericArguments()[0], null, item));
                }
                return list;
            }
            return json.Deserialize(type, Options);
        }

        /// <summary>Public instance fields (but _MsgId), public read-write properties and get-only lists.</summary>
        private static MemberInfo[] Members(Type type)
        {
            List<MemberInfo> members = new List<MemberInfo>();
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.Name != "_MsgId")
                {
                    members.Add(field);
                }
            }
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && (property.CanWrite || typeof(IList).IsAssignableFrom(property.PropertyType)) && property.GetIndexParameters().Length == 0)
                {
                    members.Add(property);
                }
            }
            return members.ToArray();
        }

        private static Type MemberType(MemberInfo member)
        {
            FieldInfo field = member as FieldInfo;
            return field != null ? field.FieldType : ((PropertyInfo)member).PropertyType;
        }

        private static object Get(MemberInfo member, object target)
        {
            FieldInfo field = member as FieldInfo;
            return field != null ? field.GetValue(target) : ((PropertyInfo)member).GetValue(target);
        }

        private static void Set(MemberInfo member, object target, object value)
        {
            FieldInfo field = member as FieldInfo;
            if (field != null)
            {
                field.SetValue(target, value);
            }
            else
            {
                ((PropertyInfo)member).SetValue(target, value);
            }
        }
    }
}
