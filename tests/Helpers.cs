using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MELSALIO.Classes.Options;
using MELSALIO.Plugins;
using Xunit;

// Windows Forms objects share one display: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MELSALIO.Tests
{
	/// <summary>
	/// Reaches the program's private fields and handlers, as its own forms do.
	/// </summary>
	static class Private
	{
		const BindingFlags c_eFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static T Get<T>(object oTarget, string sName)
		{
			for (Type oType = oTarget.GetType(); oType != null; oType = oType.BaseType)
			{
				FieldInfo oField = oType.GetField(sName, c_eFlags);
				if (oField != null) return (T)oField.GetValue(oTarget);
			}
			throw new MissingFieldException(sName);
		}

		public static object Call(object oTarget, string sName, params object[] arArgs)
		{
			for (Type oType = oTarget.GetType(); oType != null; oType = oType.BaseType)
			{
				MethodInfo oMethod = oType.GetMethod(sName, c_eFlags);
				if (oMethod != null) return oMethod.Invoke(oTarget, arArgs);
			}
			throw new MissingMethodException(sName);
		}
	}

	static class Run
	{
		/// <summary>
		/// Acts on the first open dialog of type T once the modal loop shows it.
		/// </summary>
		public static void OnDialog<T>(Action<T> oAction) where T : Form
		{
			Timer oTimer = new Timer();
			oTimer.Interval = 100;
			oTimer.Tick += delegate
			{
				foreach (Form oForm in Application.OpenForms)
				{
					T oDialog = oForm as T;
					if (oDialog == null || !oDialog.Visible) continue;
					oTimer.Stop();
					try { oAction(oDialog); }
					catch { oDialog.DialogResult = DialogResult.Abort; }
					return;
				}
			};
			oTimer.Start();
		}

		/// <summary>
		/// The controls of type T inside the parent, at any depth.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<T> Find<T>(Control oParent) where T : Control
		{
			foreach (Control oControl in oParent.Controls)
			{
				if (oControl is T) yield return (T)oControl;
				foreach (T oInner in Find<T>(oControl)) yield return oInner;
			}
		}

		/// <summary>
		/// A plugin manager loaded from the given groups and values, as FormMain loads it.
		/// </summary>
		public static PluginManager Manager(params string[] arGroupNameValue)
		{
			PluginManager oManager = new PluginManager();
			oManager.FromOptions(Options(arGroupNameValue));
			return oManager;
		}

		/// <summary>
		/// Options with every plugin disabled, then the given groups and values.
		/// </summary>
		public static FileXml Options(params string[] arGroupNameValue)
		{
			FileXml oOptions = new FileXml();
			foreach (string sGroup in new[] { "BackColor", "ImagesLocal", "EffectFader", "PaintShapes", "PaintClock", "PaintCalendar" })
				oOptions.SetValue(sGroup, "Enabled", "0");
			for (int i = 0; i < arGroupNameValue.Length; i += 3)
				oOptions.SetValue(arGroupNameValue[i], arGroupNameValue[i + 1], arGroupNameValue[i + 2]);
			return oOptions;
		}

		public static Bitmap Draw(PluginManager oManager, int nWidth, int nHeight)
		{
			Bitmap oImage = new Bitmap(nWidth, nHeight);
			using (Graphics oGraphics = Graphics.FromImage(oImage))
			{
				oGraphics.Clear(Color.Black);
				oManager.Draw(oGraphics, nWidth, nHeight);
			}
			return oImage;
		}
	}
}
