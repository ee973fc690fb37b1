/*
 * Reflection helpers that call methods and read or write fields and properties by name. Each one
 * walks from the object's runtime type up through its base types, so private members declared in a
 * base class are found too. Move and Click build on Set and Call: they store the mouse state in
 * the control's private fields, then call its mouse hooks in the order of a real click (move,
 * down, up).
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace MiveTix.Tests
{
    /// <summary>
    /// Reaches the protected input hooks and private state of the controls, as the framework's
    /// window would when the user moves and clicks the mouse.
    /// </summary>
    static class Drive
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

        public static object Call(object Target, string Name, params object[] Args)
        {
            // A Type can be passed as Target to call a static method, which is then invoked with
            // no instance.
            Type type = Target as Type ?? Target.GetType();
            for (; type != null; type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(All | BindingFlags.DeclaredOnly))
                {
                    // Overloads are matched only by name and argument count. When a candidate
                    // rejects the argument types with ArgumentException, the loop goes on to the
                    // next one.
                    if (method.Name != Name || method.GetParameters().Length != Args.Length) continue;
                    try { return method.Invoke(Target is Type ? null : Target, Args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                    catch (ArgumentException) { }
                }
            }
            throw new MissingMethodException(Name);
        }

        public static T Get<T>(object Target, string Name)
        {
            for (Type type = Target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(Name, All | BindingFlags.DeclaredOnly);
                // At each level a field is looked for before a property of the same name. A wrong
                // T throws InvalidCastException.
                if (field != null) return (T)field.GetValue(Target);
                PropertyInfo property = type.GetProperty(Name, All | BindingFlags.DeclaredOnly);
                if (property != null) return (T)property.GetValue(Target);
            }
            throw new MissingMemberException(Name);
        }

        public static void Set(object Target, string Name, object Value)
        {
            for (Type type = Target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(Name, All | BindingFlags.DeclaredOnly);
                if (field != null) { field.SetValue(Target, Value); return; }
                PropertyInfo property = type.GetProperty(Name, All | BindingFlags.DeclaredOnly);
                if (property != null) { property.SetValue(Target, Value); return; }
            }
            throw new MissingMemberException(Name);
        }

        /// <summary>Moves the mouse to the point, as the hover logic sees it.</summary>
        public static void Move(object Control, int X, int Y)
        {
            // The location is stored before OnMouseMove is called, so the hover logic reads the
            // new point.
            Set(Control, "MyMouseLocation", new Point(X, Y));
            Call(Control, "OnMouseMove", true);
        }

        /// <summary>Moves to the point and presses and releases the button there.</summary>
        public static void Click(object Control, int X, int Y, MouseButtons Button = MouseButtons.Left)
        {
            Move(Control, X, Y);
            // The button is stored as well as passed, so hooks that read MyMouseButton see the
            // same button.
            Set(Control, "MyMouseButton", Button);
            Call(Control, "OnMouseDown", Button);
            Call(Control, "OnMouseUp", Button);
        }
    }
}
