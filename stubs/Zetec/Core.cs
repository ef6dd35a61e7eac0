// A stand-in for the outside host program (its component, menu and action core), written from the
// plug-in's calls. It keeps what it is given so that it can be read back.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Zetec.Core
{
	public class Token { }

	public interface IComponent
	{
		void Create(IComponentManager componentManager);
		void Destroy();
		void Load();
		void Unload();
	}

	public interface IMenuToolbarProvider
	{
		void OnRequestBarInfo();
		string ProviderName { get; }
	}

	public interface IActionProvider { }

	public interface IOptionManager { }

	public interface IComponentManager
	{
		IPublicContainer PublicContainerInstance { get; }
	}

	public interface IPublicContainer
	{
		Token RegisterObject(string name, string description, Type type, object instance);
		void UnregisterObject(Token token);
		T ConnectToObject<T>() where T : class;
		T ConnectToObject<T>(string name, string description) where T : class;
	}

	public interface IProcessingUnit
	{
		string Name { get; }
		IComponentManager ComponentManagerInstance { get; }
	}

	public interface IChildFrame
	{
		IProcessingUnit ProcessingUnit { get; }
	}

	public interface IMainFrame
	{
		IChildFrame ActiveChild { get; }
	}

	public interface IMenuToolbarManager
	{
		Token RegisterProvider(IMenuToolbarProvider provider, bool first);
		void UnregisterProvider(Token token);
	}

	public enum DockingState { DockTop, DockBottom }

	public interface IBarManager
	{
		void AddBar(string id, string title, DockingState docking);
		void AssignItem(string itemId, string barId);
		void AssignItemBeforeOrAfterID(string itemId, string referenceId, string barId, bool before);
	}

	public interface IBarItemManager
	{
		void Add(string id, string text, string category, string tooltip, Image image, Shortcut shortcut, string shortcutText);
	}

	public class ExecuteActionEventArgs : EventArgs { }

	public delegate void ExecuteActionDelegate(object sender, ExecuteActionEventArgs e);

	public interface IActionManagerControl
	{
		Token RegisterProvider(IActionProvider provider);
		void UnregisterProvider(Token token);
		void AddAction(string name, ExecuteActionDelegate action, Token provider, bool check);
	}

	public interface IActionManager
	{
		bool Exist(string name);
		void DoAction(string name, object parameter, bool wait);
	}

	// Objects registered by name and type; a named look-up that finds nothing gives null.
	public class PublicContainer : IPublicContainer
	{
		public readonly List<(Token Token, string Name, object Instance)> Objects = new List<(Token, string, object)>();

		public Token RegisterObject(string name, string description, Type type, object instance)
		{
			Token token = new Token();
			Objects.Add((token, name, instance));
			return token;
		}

		public void UnregisterObject(Token token) { Objects.RemoveAll(o => o.Token == token); }

		public T ConnectToObject<T>() where T : class { return Objects.Select(o => o.Instance).OfType<T>().FirstOrDefault(); }

		public T ConnectToObject<T>(string name, string description) where T : class
		{
			return Objects.Where(o => o.Name == name).Select(o => o.Instance).OfType<T>().FirstOrDefault();
		}
	}

	public class ComponentManager : IComponentManager
	{
		public IPublicContainer PublicContainerInstance { get; } = new PublicContainer();
	}

	public class ProcessingUnit : IProcessingUnit
	{
		public ProcessingUnit(string name) { Name = name; }
		public string Name { get; }
		public IComponentManager ComponentManagerInstance { get; } = new ComponentManager();
	}

	public class ChildFrame : IChildFrame
	{
		public ChildFrame(IProcessingUnit unit) { ProcessingUnit = unit; }
		public IProcessingUnit ProcessingUnit { get; }
	}

	public class MainFrame : IMainFrame
	{
		public IChildFrame ActiveChild { get; set; }
	}

	public class MenuToolbarManager : IMenuToolbarManager
	{
		public readonly Dictionary<Token, IMenuToolbarProvider> Providers = new Dictionary<Token, IMenuToolbarProvider>();

		public Token RegisterProvider(IMenuToolbarProvider provider, bool first)
		{
			Token token = new Token();
			Providers.Add(token, provider);
			return token;
		}

		public void UnregisterProvider(Token token) { Providers.Remove(token); }
	}

	public class BarManager : IBarManager
	{
		public readonly Dictionary<string, (string Title, DockingState Docking, List<string> Items)> Bars = new Dictionary<string, (string, DockingState, List<string>)>();

		public void AddBar(string id, string title, DockingState docking) { Bars[id] = (title, docking, new List<string>()); }

		public void AssignItem(string itemId, string barId) { Bars[barId].Items.Add(itemId); }

		// The item goes before or after the reference item, or at the end when the bar lacks it.
		public void AssignItemBeforeOrAfterID(string itemId, string referenceId, string barId, bool before)
		{
			List<string> items = Bars[barId].Items;
			int index = items.IndexOf(referenceId);
			items.Insert(index < 0 ? items.Count : (before ? index : index + 1), itemId);
		}
	}

	public class BarItemManager : IBarItemManager
	{
		public readonly Dictionary<string, (string Text, string Category, string Tooltip, Image Image, Shortcut Shortcut, string ShortcutText)> Items = new Dictionary<string, (string, string, string, Image, Shortcut, string)>();

		public void Add(string id, string text, string category, string tooltip, Image image, Shortcut shortcut, string shortcutText)
		{
			Items[id] = (text, category, tooltip, image, shortcut, shortcutText);
		}
	}

	// Also handed out as IActionManager. Done lists every action run, in order.
	public class ActionManager : IActionManagerControl, IActionManager
	{
		public readonly Dictionary<string, (ExecuteActionDelegate Action, Token Provider)> Actions = new Dictionary<string, (ExecuteActionDelegate, Token)>();
		public readonly List<string> Done = new List<string>();

		public Token RegisterProvider(IActionProvider provider) { return new Token(); }

		public void UnregisterProvider(Token token)
		{
			foreach (string name in Actions.Where(a => a.Value.Provider == token).Select(a => a.Key).ToList())
				Actions.Remove(name);
		}

		public void AddAction(string name, ExecuteActionDelegate action, Token provider, bool check) { Actions[name] = (action, provider); }

		public bool Exist(string name) { return Actions.ContainsKey(name); }

		public void DoAction(string name, object parameter, bool wait)
		{
			Done.Add(name);
			Actions[name].Action(this, new ExecuteActionEventArgs());
		}
	}
}

namespace Zetec.Core.Licensing
{
	// The plug-in imports this namespace but calls nothing in it.
	internal static class NamespaceMarker { }
}
