/*
 * Declares one indexed property row: a property's name and value text, linked by Id and Type to a
 * stored object.
 */
using System;

namespace Bootcamp.Portal.DataAccessEntities
{
    public interface IPortalBusinessObjectDetail
    {
        int DetailsId { get; set; }

        Guid Id { get; set; }

        PortalBusinessObjectsStore PortalBusinessObjectsStore { get; set; }

        string PropertyName { get; set; }

        string PropertyValue { get; set; }

        int Type { get; set; }
    }
}
