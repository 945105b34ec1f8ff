/*
 * Immutable pair of a step number and a name, both set once in the constructor.
 */
namespace ch.AlraBex.Lantaria
{
    public class Step : IStep
    {
        public int Number { get; }
        public string Name { get; }

        public Step(int number, string name)
        {
            this.Number = number;
            this.Name = name;
        }
    }
}
