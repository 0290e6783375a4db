/*
 * Copies, serializes and inspects objects through reflection, mostly as extension methods.
 * ClonarEntidade copies only properties marked as scalar EDM properties, optionally skipping keys.
 * DeepClone round-trips an object through DataContractSerializer in memory. CopiarObjeto copies
 * properties with the same name and type onto a target. PreencheCampoNulo replaces nulls in
 * system-typed properties with zero-like defaults. The remaining helpers test nullable numbers and
 * dates for null, zero or DateTime.MinValue, and read an enum member's Description attribute.
 */
using System;
using System.Data.Objects;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.IO;
using System.Xml.Serialization;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
   public static class GerenciadorObjetos
    {
        #region Métodos de clonagem
        public static T ClonarEntidade<T>(ObjectContext ctx, T entity, bool copyKeys = false)
        {
            // Activator.CreateInstance needs T to have a public parameterless constructor.
            // Properties without the scalar attribute stay at their default values in the clone.
            T clone = (T)Activator.CreateInstance(typeof(T));

            foreach (PropertyInfo pi in entity.GetType().GetProperties())
            {
                System.Data.Objects.DataClasses.EdmScalarPropertyAttribute[] attrs =
                (System.Data.Objects.DataClasses.EdmScalarPropertyAttribute[])pi.GetCustomAttributes(
                typeof(System.Data.Objects.DataClasses.EdmScalarPropertyAttribute), false);
                foreach (System.Data.Objects.DataClasses.EdmScalarPropertyAttribute attr in attrs)
                {
                    // With copyKeys false, key properties are left unset, so the clone carries no
                    // key values from the source.
                    if (!copyKeys && attr.EntityKeyProperty)
                    {
                        continue;
                    }
                    pi.SetValue(clone, pi.GetValue(entity, null), null);
                }

            }

            return clone;
        }

        /// <summary>
        /// A null source returns null without serializing. Otherwise the runtime type must be
        /// serializable by DataContractSerializer.
        /// </summary>
        public static T DeepClone<T>(this T source) where T : class
        {
            if (source == null) return null;
            using (Stream stream = new MemoryStream())
            {
                var serializer = new DataContractSerializer(source.GetType());
                serializer.WriteObject(stream, source);
                // The stream is rewound before reading, because after writing its position is at
                // the end.
                stream.Position = 0;
                T result = (T)serializer.ReadObject(stream);
                return result;
            }
        }
        #endregion
        /// <summary>
        /// Copia dados de um objeto para outro
        /// </summary>
        /// <param name="objetoOrigem">Objeto com os dados fonte</param>
        /// <param name="objetoDestino">Objeto onde os dados serão copiados</param>
        public static T CopiarObjeto<T>(this object objetoOrigem, T objetoDestino)
        {
            // Walks the source's public properties and copies each one that exists on the target
            // with the same name and exact type. An exception on a single property is swallowed,
            // so the rest still get copied.
            PropertyInfo[] properties = objetoOrigem.GetType().GetProperties();
            for (int i = 0; i < properties.Length; i++)
            {
                PropertyInfo prop = properties[i];
                try
                {
                    // For a property whose name contains ENTITYKEY in any case, the value is read
                    // from the target and written back to it, so the target keeps its own key.
                    if (prop.Name.ToUpper().Contains("ENTITYKEY"))
                        objetoDestino.GetType().GetProperty(prop.Name).SetValue(objetoDestino, prop.GetValue(objetoDestino, null), null);
                    else if (objetoDestino.GetType().GetProperties().ToList().Exists(x => x.Name.Equals(prop.Name) && x.PropertyType.Equals(prop.PropertyType)))
                        objetoDestino.GetType().GetProperty(prop.Name).SetValue(objetoDestino, prop.GetValue(objetoOrigem, null), null);
                }
                catch (Exception)
                {
                }
            }
            return objetoDestino;
        }
        public static string SerializeObject<T>(this T toSerialize)
        {
            // The serializer is built for the runtime type rather than T, and the XML is returned
            // as a string.
            XmlSerializer xmlSerializer = new XmlSerializer(toSerialize.GetType());
            StringWriter textWriter = new StringWriter();
            xmlSerializer.Serialize(textWriter, toSerialize);
            return textWriter.ToString();
        }
        #region Métodos de teste de dados
        // Usado para preenchar a coluna com 0 caso seja nula
        public static void PreencheCampoNulo(this object registro)
        {
            // Percorre TODOS os campos do registro, que esta vindo de resultado do LINQ 
            foreach (PropertyInfo prop in registro.GetType().GetProperties())
            {
                // Properties whose type name contains ENTITY or starts with CODI_ are left as they
                // are.
                if (prop.PropertyType.Name.ToUpper().Contains("ENTITY")) continue;
                if (prop.PropertyType.Name.ToUpper().StartsWith("CODI_")) continue;
                if (prop.PropertyType.UnderlyingSystemType.FullName.ToUpper().Contains("SYSTEM")) // Significa que o tipo é do SYSTEM, logo é DataTime, Double, String, Boolean
                {
                    if (prop.GetValue(registro, null) == null)
                    {
                        // The checks match substrings of the full type name, so their order
                        // matters: INT32, INT16 and INT64 must come before the general INT, and
                        // DATETIME before TIME. A nullable's full name includes its argument type,
                        // so an int? matches INT32.
                        if (prop.PropertyType.FullName.ToUpper().Contains("STRING")) prop.SetValue(registro, "", null);
                        else if (prop.PropertyType.FullName.ToUpper().Contains("INT32")) prop.SetValue(registro, int.Parse("0"), null);
                        else if (prop.PropertyType.FullName.ToUpper().Contains("INT16")) prop.SetValue(registro, short.Parse("0"), null);
                        else if (prop.PropertyType.FullName.ToUpper().Contains("INT64")) prop.SetValue(registro, long.Parse("0"), null);
                        else if (prop.PropertyType.FullName.ToUpper().Contains("INT")) prop.SetValue(registro, int.Parse("0"), null);
                        else if (prop.PropertyType.FullName.ToUpper().Contains("DECIMAL")) prop.SetValue(registro, decimal.Parse("0"), null);
                        else if (prop.PropertyType.FullName.ToUpper().Contains("BOOLEAN")) prop.SetValue(registro, false, null);
                        else if (prop.PropertyType.FullName.ToUpper().Contains("DATETIME")) prop.SetValue(registro, DateTime.MinValue, null);
                        else if (prop.PropertyType.FullName.ToUpper().Contains("TIME")) prop.SetValue(registro, TimeSpan.Zero, null);
                        else
                        {
                            // Any other null system type only raises a red alert naming the
                            // current user and the type; the property stays null.
                            var texto = prop.PropertyType.Name.ToUpper() + " FullName:" + prop.PropertyType.FullName.ToUpper();
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Tipo de DADO NÃO CONVERTIDO p/:" + texto, CorFundo.VERMELHO);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Informa se o valor esta nulo ou zero
        /// </summary>
        public static bool EstaNuloOuZero(this int? valor)
        {
            // null becomes 0, so null and 0 both give true, e.g. 5 gives false. The next three
            // overloads work the same way.
            return (valor ?? 0) == 0;
        }
        /// <summary>
        /// Informa se o valor esta nulo ou zero
        /// </summary>
        public static bool EstaNuloOuZero(this short? valor)
        {
            return (valor ?? 0) == 0;
        }
        /// <summary>
        /// Informa se o valor esta nulo ou zero
        /// </summary>
        public static bool EstaNuloOuZero(this sbyte? valor)
        {
            return (valor ?? 0) == 0;
        }
        /// <summary>
        /// Informa se o valor esta nulo ou zero
        /// </summary>
        public static bool EstaNuloOuZero(this decimal? valor)
        {
            return (valor ?? 0) == 0;
        }

        public static bool EstaPreenchido(this DateTime? data)
        {
            // A null date is treated as DateTime.MinValue, so both null and MinValue count as not
            // filled.
            return !(data ?? DateTime.MinValue).EstaNullOuMinValue();
        }
        public static bool EstaPreenchido(this DateTime data)
        {
            return !(data == DateTime.MinValue);
        }
        /// <summary>
        /// Informa se o valor esta nulo ou minimo se for um DateTime
        /// </summary>
        public static bool EstaNullOuMinValue(this DateTime? data)
        {
            // Replacing null with MinValue lets this overload reuse the non-nullable check below.
            return (data ?? DateTime.MinValue).EstaNullOuMinValue();
        }
        /// <summary>
        /// Informa se o valor esta nulo ou minimo se for um DateTime
        /// </summary>
        public static bool EstaNullOuMinValue(this DateTime data)
        {
            return data == DateTime.MinValue;
        }
        #endregion
        #region  Métodos de acesso 
        // Obtem a Descrição de uma enum
        public static string ObterDescricaoEnun(this Enum value)
        {
            FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
            System.ComponentModel.DescriptionAttribute[] attributes =
                (System.ComponentModel.DescriptionAttribute[])fieldInfo.GetCustomAttributes(
                typeof(System.ComponentModel.DescriptionAttribute), false);
            // Returns the first Description attribute's text, or the member name when there is
            // none.
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }
        #endregion
    }
}
