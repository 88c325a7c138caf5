/*
 * Common abstract base type from which every shown entity class derives.
 */
namespace NHibernateStudy {
	public abstract class DomainModel {
        protected DomainModel() {
        }
	}
}
