using System;
using System.Reflection;
using System.Runtime.CompilerServices;

#nullable disable
namespace DelegateBinding
{
  internal class MetadataDelegateBinder
  {
    internal static Module ManifestModule;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MetadataDelegateBinder()
    {
      Stubs.NoOpHelper.DoNothing();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static MetadataDelegateBinder()
    {
      Stubs.NoOpHelper.DoNothing();
      MetadataDelegateBinder.ManifestModule = typeof (MetadataDelegateBinder).Assembly.ManifestModule;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void BindDelegateFields(int typemdt)
    {
      // 0x02000000 marks the TypeDef table, so typemdt is a row number. For example, 5 gives token
      // 0x02000005.
      Type type = MetadataDelegateBinder.ManifestModule.ResolveType(33554432 /*0x02000000*/ + typemdt);
      // Only public fields are returned, and SetValue with a null target requires each of them to
      // be static.
      foreach (FieldInfo field in type.GetFields())
      {
        // The field's own token is in table 0x04, so adding 0x06000000 gives table 0x0A with the
        // same row. ResolveMethod throws if that token is not a method.
        MethodInfo method = (MethodInfo) MetadataDelegateBinder.ManifestModule.ResolveMethod(field.MetadataToken + 100663296 /*0x06000000*/);
        field.SetValue(null, (MulticastDelegate) Delegate.CreateDelegate(type, method));
      }
    }

    internal delegate void ValueCallback(object o);
  }
}
