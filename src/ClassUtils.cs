/*
 * Creates an instance by invoking the type's public parameterless constructor; for a type without
 * one, GetConstructor returns null and the call fails.
 */
using System;
using System.Reflection;

public class ClassUtils
{
    private static Type[] EMPTY_TYPE_ARRAY = new Type[]{};

    private static object[] EMPTY_PARAMS_ARRAY = new object[]{};

    public ClassUtils()
    {
    }

    public static object NewInstance (Type type)
    {
        ConstructorInfo ctor = type.GetConstructor(EMPTY_TYPE_ARRAY);
        return ctor.Invoke(EMPTY_TYPE_ARRAY);
    }
}
