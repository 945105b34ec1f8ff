using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public class RelationManager
	{
		private sealed class Relation
		{
			public IObjectIdentifier Parent;

			public IObjectIdentifier Child;

			public Action<XElement, XElement> Link;
		}

		private readonly Dictionary<IObjectIdentifier, XElement> _elements = new Dictionary<IObjectIdentifier, XElement>();

		private readonly List<Relation> _relations = new List<Relation>();

		public IEnumerable<XElement> Elements => _elements.Values;

		public void RegisterElement(IObjectIdentifier id, XElement element)
		{
			if (id == null)
			{
				throw new ArgumentNullException(nameof(id));
			}
			if (element == null)
			{
				throw new ArgumentNullException(nameof(element));
			}
			_elements[id] = element;
		}

		public void RegisterRelation(IObjectIdentifier parent, IObjectIdentifier child, Action<XElement, XElement> link)
		{
			if (parent == null)
			{
				throw new ArgumentNullException(nameof(parent));
			}
			if (child == null)
			{
				throw new ArgumentNullException(nameof(child));
			}
			if (link == null)
			{
				throw new ArgumentNullException(nameof(link));
			}
			_relations.Add(new Relation
			{
				Parent = parent,
				Child = child,
				Link = link
			});
		}

		public XElement GetElement(IObjectIdentifier id)
		{
			XElement element;
			return _elements.TryGetValue(id, out element) ? element : null;
		}

		public IList<XElement> ResolveRelations()
		{
			HashSet<IObjectIdentifier> children = new HashSet<IObjectIdentifier>();
			foreach (Relation relation in _relations)
			{
				XElement parent;
				XElement child;
				if (_elements.TryGetValue(relation.Parent, out parent) && _elements.TryGetValue(relation.Child, out child))
				{
					if (child.Parent != null)
					{
						child = new XElement(child);
					}
					relation.Link(parent, child);
					children.Add(relation.Child);
				}
			}
			_relations.Clear();
			return _elements.Where(e => !children.Contains(e.Key)).Select(e => e.Value).ToList();
		}

		public void Clear()
		{
			_elements.Clear();
			_relations.Clear();
		}
	}
}
