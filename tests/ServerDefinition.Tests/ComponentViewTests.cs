/*
 * Checks two read views built over the definition models. One is a Schedules collection made from
 * ScheduleInfos. The other is a CollaborationContext lookup that finds an identity provider nested
 * under an application's entity. Each test builds the Info models by hand and asserts on what the
 * view returns.
 */
using AdapterIntegration.Tests;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Collections;
using LANSANIA.Server.Definition.Models.Contexts;
using Xunit;

namespace ServerDefinition.Tests
{
	public class ComponentViewTests
	{
		class Schedule : ScheduleBase
		{
		}

		[Fact]
		public void IndexReachesEveryLoadedComponentWithinCount()
		{
			ScheduleInfos infos = new ScheduleInfos();
			Schedule first = new Schedule(), last = new Schedule();
			// The null in the middle is an info with no loaded reference. The asserts expect
			// Schedules to skip it, so Count is 2 and index 1 reaches the third info.
			foreach (object reference in new object[] { first, null, last })
			{
				ScheduleInfo info = new ScheduleInfo();
				info.Name = "Schedule" + infos.Count;
				info.Reference = reference;
				infos.Add(info);
			}
			ISchedules schedules = new Schedules(infos);
			Assert.Equal(2, schedules.Count);
			Assert.Same(first, schedules[0]);
			Assert.Same(last, schedules[1]);
		}

		[Fact]
		public void FindsAnAssociationProviderUnderAnEntityThatIsNoProvider()
		{
			CollaborationInfo collaboration = new CollaborationInfo();
			ApplicationInfo application = new ApplicationInfo();
			application.Name = "Shop";
			EntityInfo entity = new EntityInfo();
			entity.Name = "Customer";
			AssociationInfo association = new AssociationInfo();
			association.Name = "Address";
			association.IsIdentityProvider = true;
			association.IdentityProviderName = "Shop.Address";
			association.Reference = Stub.Of<IIdentityProvider>();
			entity.AssociationInfos.Add(association);
			application.EntityInfos.Add(entity);
			collaboration.ApplicationInfos.Add(application);
			// The lookup name is application "Shop" plus provider "Address", which matches the
			// association's IdentityProviderName "Shop.Address". The entity above it is never
			// flagged as a provider itself.
			Assert.Same(association.Reference, new CollaborationContext(collaboration).GetIdentityProvider(new IdentityProviderName("Shop", "Address")));
		}
	}
}
