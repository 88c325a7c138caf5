/*
 * Employee entity whose new instances get a default title and whose display text joins first and
 * last name with a space.
 */
namespace NHibernateStudy
{
    public class Employee : DomainModel
    {
        public Employee()
        {
            this.Title = "ABC";
        }
        public virtual int ID { get; set; }
        public virtual string FirstName { get; set; }
        public virtual string LastName { get; set; }
        public virtual string Title { get; set; }

        public override string ToString() {
            return this.FirstName + " " + this.LastName;
        }
    }
}
