using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;

namespace Enterprise.Tests.EF
{
    /// <summary>
    /// Test-time only, for Mono, which has no WPF: EF4 reads an entity assembly's classes (Assembly.GetTypes() and their
    /// attributes), which fails on Titanium.dll/Cash.dll as their screens derive from PresentationFramework's classes.
    /// When PresentationFramework (or PresentationCore) is asked for, an empty in-memory assembly of that name is made, holding the types of it
    /// that the assemblies beside the tests name (interfaces where they implement them, attribute classes with the
    /// constructors they call), so that their classes load; none of it runs.
    /// </summary>
    static class SemWpf
    {
        static readonly Dictionary<string, AssemblyBuilder> assemblies = new Dictionary<string, AssemblyBuilder>();

        // PresentationCore too: a class of the program may hold one of its types in a field (ItemCaixaCombinacao.figura, an ImageSource)
        public static void Instala() => AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
        {
            var nome = new AssemblyName(e.Name);
            if (nome.Name != "PresentationFramework" && nome.Name != "PresentationCore") return null;
            if (!assemblies.TryGetValue(nome.Name, out var assembly)) assemblies[nome.Name] = assembly = Cria(nome);
            return assembly;
        };

        static string Nome(MetadataReader md, EntityHandle h)
        {
            if (h.Kind != HandleKind.TypeReference) return null;
            var r = md.GetTypeReference((TypeReferenceHandle)h);
            return md.GetString(r.Namespace) + "." + md.GetString(r.Name);
        }

        static AssemblyBuilder Cria(AssemblyName nome)
        {
            var interfaces = new HashSet<string>();
            var construtores = new Dictionary<string, List<Type[]>>(); // every type named -> the attribute constructors called on it
            foreach (var arquivo in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                using (var pe = new PEReader(File.OpenRead(arquivo)))
                {
                    if (!pe.HasMetadata) continue;
                    var md = pe.GetMetadataReader();
                    var doWpf = new HashSet<EntityHandle>(md.TypeReferences.Where(h => md.GetTypeReference(h).ResolutionScope.Kind == HandleKind.AssemblyReference
                        && md.GetString(md.GetAssemblyReference((AssemblyReferenceHandle)md.GetTypeReference(h).ResolutionScope).Name) == nome.Name).Select(h => (EntityHandle)h));
                    foreach (var h in doWpf) if (!construtores.ContainsKey(Nome(md, h))) construtores[Nome(md, h)] = new List<Type[]>();
                    foreach (var t in md.TypeDefinitions)
                        foreach (var i in md.GetTypeDefinition(t).GetInterfaceImplementations())
                            if (doWpf.Contains(md.GetInterfaceImplementation(i).Interface)) interfaces.Add(Nome(md, md.GetInterfaceImplementation(i).Interface));
                    foreach (var m in md.MemberReferences.Select(md.GetMemberReference))
                    {
                        var tipo = Nome(md, m.Parent);
                        if (!doWpf.Contains(m.Parent) || !tipo.EndsWith("Attribute") || md.GetString(m.Name) != ".ctor") continue;
                        var b = md.GetBlobReader(m.Signature);
                        b.ReadSignatureHeader();
                        var n = b.ReadCompressedInteger();
                        b.ReadSignatureTypeCode();
                        construtores[tipo].Add(Enumerable.Range(0, n).Select(_ =>
                        {
                            var c = b.ReadSignatureTypeCode();
                            return c == SignatureTypeCode.TypeHandle ? Type.GetType(Nome(md, b.ReadTypeHandle()) ?? "") ?? typeof(object) : Type.GetType("System." + c);
                        }).ToArray());
                    }
                }
            var novo = AppDomain.CurrentDomain.DefineDynamicAssembly(nome, AssemblyBuilderAccess.Run);
            var modulo = novo.DefineDynamicModule(nome.Name);
            foreach (var t in construtores)
            {
                var tipo = interfaces.Contains(t.Key) ? modulo.DefineType(t.Key, TypeAttributes.Public | TypeAttributes.Interface | TypeAttributes.Abstract)
                    : modulo.DefineType(t.Key, TypeAttributes.Public, t.Key.EndsWith("Attribute") ? typeof(Attribute) : typeof(object));
                var aridade = t.Key.Split('`');
                if (aridade.Length > 1) tipo.DefineGenericParameters(Enumerable.Range(0, int.Parse(aridade[1])).Select(n => "T" + n).ToArray());
                foreach (var parametros in t.Value.Distinct(new ParametrosIguais()))
                    tipo.DefineConstructor(MethodAttributes.Public, CallingConventions.HasThis, parametros).GetILGenerator().Emit(OpCodes.Ret);
                tipo.CreateType();
            }
            return novo;
        }

        class ParametrosIguais : IEqualityComparer<Type[]>
        {
            public bool Equals(Type[] a, Type[] b) => a.SequenceEqual(b);
            public int GetHashCode(Type[] a) => a.Length;
        }
    }
}
