/*
 * Builds the RawMessage objects that rule checks in the SoftwareSystems area report about model
 * elements. Each message comes as a pair of methods. A private factory calls
 * RawMessage.CreateMessage with the fixed category "SoftwareSystems", the shared numbers 101 and
 * 720, a message number unique within this file, a Severity value, DialogFormat value 1 and a null
 * last argument. An internal builder takes the message from its factory, asks
 * ElementNameHelper.GetMessageInfos for each IBaseElement argument's display name, and attaches
 * that element as a LinkType.Entity parameter. All methods are static and share no state, so the
 * builders can be called in any order.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
	internal partial class SoftwareSystemsMessages 
	{
		/// <summary>
		/// Create NvBlockDescriptorTimingEventMessage5
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		/// <param name="runnable">Runnable entity.</param>
		internal static RawMessage NvBlockDescriptorTimingEventMessage5(IBaseElement entity, IBaseElement runnable)
		{
			// The bare message is obtained first. The AddParameter calls below then attach the
			// current entity before the runnable, so the parameter order follows the order of
			// these calls.
			RawMessage result = CreateNvBlockDescriptorTimingEventMessage5();
			// Both locals are out targets reused for every element. Each GetMessageInfos call
			// overwrites them, which is why each AddParameter directly follows the lookup whose
			// name it uses.
			string name; 
			string qualifier; 
			// Only the name output is passed on. The qualifier variable exists because C# needs a
			// variable for every out argument, and its value is never read.
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			// This second lookup replaces name with the runnable's display name. If the runnable's
			// AddParameter moved above this call, it would carry the entity's name instead.
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(runnable, out name, out qualifier);
			result.AddParameter(LinkType.Entity, runnable, name);
			return result;
		}

		/// <summary>
		/// Create NvBlockDescriptorTimingEventMessage7
		/// </summary>
		private static RawMessage CreateNvBlockDescriptorTimingEventMessage7()
		{
			// Factory for number 3409 with Severity value 5 and DialogFormat value 1. Most
			// factories in this file use that same pair, and every one of them passes null as the
			// last argument.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3409, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create NvBlockDescriptorTimingEventMessage7
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		/// <param name="runnable">Runnable entity.</param>
		internal static RawMessage NvBlockDescriptorTimingEventMessage7(IBaseElement entity, IBaseElement runnable)
		{
			// Builds message 3409 with the same two-element layout as
			// NvBlockDescriptorTimingEventMessage5: the entity as the first parameter and the
			// runnable as the second.
			RawMessage result = CreateNvBlockDescriptorTimingEventMessage7();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			// The runnable lookup has to come after the entity's AddParameter, because both
			// lookups write the same name variable.
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(runnable, out name, out qualifier);
			result.AddParameter(LinkType.Entity, runnable, name);
			return result;
		}

		/// <summary>
		/// Create TemporaryRamBlockExcludesDefaultValueMessage
		/// </summary>
		private static RawMessage CreateTemporaryRamBlockExcludesDefaultValueMessage()
		{
			// Factory for number 3410 with Severity value 5. It returns the message with no
			// parameters, and the builder below adds them.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3410, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create TemporaryRamBlockExcludesDefaultValueMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage TemporaryRamBlockExcludesDefaultValueMessage(IBaseElement entity)
		{
			// This builder takes a single element, so it makes one lookup and adds one Entity
			// parameter, unlike the two- and three-element builders in this file.
			RawMessage result = CreateTemporaryRamBlockExcludesDefaultValueMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create NoPrPortForParameterInterfaceMessage
		/// </summary>
		private static RawMessage CreateNoPrPortForParameterInterfaceMessage()
		{
			// Factory for number 3411 with Severity value 5.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3411, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create NoPrPortForParameterInterfaceMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage NoPrPortForParameterInterfaceMessage(IBaseElement entity)
		{
			// Wraps message 3411 and attaches the given element under the display name that
			// GetMessageInfos resolves.
			RawMessage result = CreateNoPrPortForParameterInterfaceMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodIdenticalStructureMessage
		/// </summary>
		private static RawMessage CreateCompuMethodIdenticalStructureMessage()
		{
			// Factory for number 3412, the first factory here to use Severity value 4 instead of
			// 5. The other numbers passed match those of its neighbours.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3412, (Severity) 4, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodIdenticalStructureMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodIdenticalStructureMessage(IBaseElement entity)
		{
			// Builds message 3412 with the entity as its only parameter. The differing Severity
			// value comes from the factory alone, so the builder code is identical to the Severity
			// 5 builders.
			RawMessage result = CreateCompuMethodIdenticalStructureMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodLinearStructureMessage
		/// </summary>
		private static RawMessage CreateCompuMethodLinearStructureMessage()
		{
			// Factory for number 3413 with Severity value 5.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3413, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodLinearStructureMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodLinearStructureMessage(IBaseElement entity)
		{
			// Attaches the element to message 3413. The linear, rational and texttable builders
			// share this body, so they differ only by the factory they call.
			RawMessage result = CreateCompuMethodLinearStructureMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodRationalStructureMessage
		/// </summary>
		private static RawMessage CreateCompuMethodRationalStructureMessage()
		{
			// Factory for number 3414 with Severity value 5.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3414, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodRationalStructureMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodRationalStructureMessage(IBaseElement entity)
		{
			// Builds message 3414 with one Entity parameter carrying the element's resolved name.
			RawMessage result = CreateCompuMethodRationalStructureMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodLinearStructureMessage1
		/// </summary>
		private static RawMessage CreateCompuMethodLinearStructureMessage1()
		{
			// Factory for number 3415 with Severity value 5. Its builder name differs from
			// CompuMethodLinearStructureMessage only by the trailing 1, but the number differs
			// (3415 against 3413).
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3415, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodLinearStructureMessage1
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodLinearStructureMessage1(IBaseElement entity)
		{
			// Builds message 3415. Callers must pick this builder or
			// CompuMethodLinearStructureMessage by name, since both accept the same single
			// element.
			RawMessage result = CreateCompuMethodLinearStructureMessage1();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodTexttableStructureMessage
		/// </summary>
		private static RawMessage CreateCompuMethodTexttableStructureMessage()
		{
			// Factory for number 3416 with Severity value 5.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3416, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodTexttableStructureMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodTexttableStructureMessage(IBaseElement entity)
		{
			// Builds message 3416 with the element as its single Entity parameter.
			RawMessage result = CreateCompuMethodTexttableStructureMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodTexttableStructureMessage1
		/// </summary>
		private static RawMessage CreateCompuMethodTexttableStructureMessage1()
		{
			// Factory for number 3417 with Severity value 4. It is the only one of the three
			// CompuMethodTexttableStructure factories not using Severity value 5.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3417, (Severity) 4, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodTexttableStructureMessage1
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodTexttableStructureMessage1(IBaseElement entity)
		{
			// Builds message 3417. It has the same single-element shape as the other texttable
			// builders, but its result carries the Severity value set in its factory.
			RawMessage result = CreateCompuMethodTexttableStructureMessage1();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodTexttableStructureMessage2
		/// </summary>
		private static RawMessage CreateCompuMethodTexttableStructureMessage2()
		{
			// Factory for number 3418 with Severity value 5.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3418, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodTexttableStructureMessage2
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodTexttableStructureMessage2(IBaseElement entity)
		{
			// Builds message 3418 with one Entity parameter.
			RawMessage result = CreateCompuMethodTexttableStructureMessage2();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodTexttableLimitRootMessage
		/// </summary>
		private static RawMessage CreateCompuMethodTexttableLimitRootMessage()
		{
			// Factory for number 3419 with Severity value 5.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3419, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodTexttableLimitRootMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodTexttableLimitRootMessage(IBaseElement entity)
		{
			// Builds message 3419 from the element passed in. The Root and Child variants below
			// differ only by their message number.
			RawMessage result = CreateCompuMethodTexttableLimitRootMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodTexttableLimitChildMessage
		/// </summary>
		private static RawMessage CreateCompuMethodTexttableLimitChildMessage()
		{
			// Factory for number 3420 with Severity value 5.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3420, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodTexttableLimitChildMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodTexttableLimitChildMessage(IBaseElement entity)
		{
			// Builds message 3420 with the element as its only parameter.
			RawMessage result = CreateCompuMethodTexttableLimitChildMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodTexttableLinStructureMessage
		/// </summary>
		private static RawMessage CreateCompuMethodTexttableLinStructureMessage()
		{
			// Factory for number 3421 with Severity value 5.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3421, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodTexttableLinStructureMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodTexttableLinStructureMessage(IBaseElement entity)
		{
			// Builds message 3421 with one Entity parameter.
			RawMessage result = CreateCompuMethodTexttableLinStructureMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodTexttableLinStructureMessage1
		/// </summary>
		private static RawMessage CreateCompuMethodTexttableLinStructureMessage1()
		{
			// Factory for number 3423 with Severity value 4. Its number is not the one right after
			// the previous factory's 3421.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3423, (Severity) 4, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodTexttableLinStructureMessage1
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodTexttableLinStructureMessage1(IBaseElement entity)
		{
			// Builds message 3423 from the element, using the Severity value 4 set in its factory.
			RawMessage result = CreateCompuMethodTexttableLinStructureMessage1();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodRationalTexttableStructureMessage1
		/// </summary>
		private static RawMessage CreateCompuMethodRationalTexttableStructureMessage1()
		{
			// Factory for number 3424 with Severity value 5.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3424, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodRationalTexttableStructureMessage1
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodRationalTexttableStructureMessage1(IBaseElement entity)
		{
			// Builds message 3424 with one Entity parameter.
			RawMessage result = CreateCompuMethodRationalTexttableStructureMessage1();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodRationalTexttableStructureMessage2
		/// </summary>
		private static RawMessage CreateCompuMethodRationalTexttableStructureMessage2()
		{
			// Factory for number 3425 with Severity value 5.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3425, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodRationalTexttableStructureMessage2
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodRationalTexttableStructureMessage2(IBaseElement entity)
		{
			// Builds message 3425 from the element passed in.
			RawMessage result = CreateCompuMethodRationalTexttableStructureMessage2();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodTableStructureMessage2
		/// </summary>
		private static RawMessage CreateCompuMethodTableStructureMessage2()
		{
			// Factory for number 3426 with Severity value 5. It is listed before
			// CreateCompuMethodTableStructureMessage1, whose number is higher.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3426, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodTableStructureMessage2
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodTableStructureMessage2(IBaseElement entity)
		{
			// Builds message 3426. Despite the suffix 2, it is the lower-numbered of the two
			// CompuMethodTableStructure messages.
			RawMessage result = CreateCompuMethodTableStructureMessage2();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodTableStructureMessage1
		/// </summary>
		private static RawMessage CreateCompuMethodTableStructureMessage1()
		{
			// Factory for number 3427 with Severity value 4. From here through 3433, every factory
			// passes Severity value 4.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3427, (Severity) 4, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodTableStructureMessage1
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodTableStructureMessage1(IBaseElement entity)
		{
			// Builds message 3427 with the element as its only parameter.
			RawMessage result = CreateCompuMethodTableStructureMessage1();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create CompuMethodTableScaleRootMessage
		/// </summary>
		private static RawMessage CreateCompuMethodTableScaleRootMessage()
		{
			// Factory for number 3428 with Severity value 4.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3428, (Severity) 4, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create CompuMethodTableScaleRootMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage CompuMethodTableScaleRootMessage(IBaseElement entity)
		{
			// Builds message 3428 with one Entity parameter named through GetMessageInfos.
			RawMessage result = CreateCompuMethodTableScaleRootMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create TableScaleMaskMessage
		/// </summary>
		private static RawMessage CreateTableScaleMaskMessage()
		{
			// Factory for number 3429 with Severity value 4.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3429, (Severity) 4, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create TableScaleMaskMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage TableScaleMaskMessage(IBaseElement entity)
		{
			// Builds message 3429 from the element passed in.
			RawMessage result = CreateTableScaleMaskMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create TableShortLabelMessage
		/// </summary>
		private static RawMessage CreateTableShortLabelMessage()
		{
			// Factory for number 3430 with Severity value 4.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3430, (Severity) 4, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create TableShortLabelMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage TableShortLabelMessage(IBaseElement entity)
		{
			// Builds message 3430 with one Entity parameter.
			RawMessage result = CreateTableShortLabelMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create TableSymbolMessage
		/// </summary>
		private static RawMessage CreateTableSymbolMessage()
		{
			// Factory for number 3431 with Severity value 4.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3431, (Severity) 4, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create TableSymbolMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage TableSymbolMessage(IBaseElement entity)
		{
			// Builds message 3431 from the element passed in.
			RawMessage result = CreateTableSymbolMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create TableScaleCoeffsMessage
		/// </summary>
		private static RawMessage CreateTableScaleCoeffsMessage()
		{
			// Factory for number 3432 with Severity value 4.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3432, (Severity) 4, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create TableScaleCoeffsMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage TableScaleCoeffsMessage(IBaseElement entity)
		{
			// Builds message 3432 with the element as its only parameter.
			RawMessage result = CreateTableScaleCoeffsMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create ServiceComponentPortServiceFlagMessaeg
		/// </summary>
		private static RawMessage CreateServiceComponentPortServiceFlagMessaeg()
		{
			// Factory for number 3433 with Severity value 4, the last factory in this file to use
			// that value.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3433, (Severity) 4, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create ServiceComponentPortServiceFlagMessaeg
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		/// <param name="port">Port entity.</param>
		/// <param name="iface">Interface entity.</param>
		internal static RawMessage ServiceComponentPortServiceFlagMessaeg(IBaseElement entity, IBaseElement port, IBaseElement iface)
		{
			// This is the only builder here with three elements. It adds the entity, then the
			// port, then the interface, each named by its own lookup just before its AddParameter.
			RawMessage result = CreateServiceComponentPortServiceFlagMessaeg();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			// The port lookup overwrites name only after the entity's parameter has already been
			// added.
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(port, out name, out qualifier);
			result.AddParameter(LinkType.Entity, port, name);
			// The interface's lookup and AddParameter come last, so the interface is the third
			// parameter in the finished message.
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(iface, out name, out qualifier);
			result.AddParameter(LinkType.Entity, iface, name);
			return result;
		}

		/// <summary>
		/// Create TlNoUnitForTexttableMessage
		/// </summary>
		private static RawMessage CreateTlNoUnitForTexttableMessage()
		{
			// Factory for number 3434 with Severity value 5.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3434, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create TlNoUnitForTexttableMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		/// <param name="unit">Unit entity.</param>
		internal static RawMessage TlNoUnitForTexttableMessage(IBaseElement entity, IBaseElement unit)
		{
			// Two-element builder: the entity goes first, then the unit. It follows the same
			// lookup-then-add sequence as the runnable-based builders above.
			RawMessage result = CreateTlNoUnitForTexttableMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			// The unit's name replaces the entity's name in the shared variable, so this lookup
			// must stay after the entity's AddParameter.
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(unit, out name, out qualifier);
			result.AddParameter(LinkType.Entity, unit, name);
			return result;
		}

		/// <summary>
		/// Create TlDoesNotSupportPerInstanceElementsMessage
		/// </summary>
		private static RawMessage CreateTlDoesNotSupportPerInstanceElementsMessage()
		{
			// Factory for number 3435 with Severity value 5.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3435, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create TlDoesNotSupportPerInstanceElementsMessage
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage TlDoesNotSupportPerInstanceElementsMessage(IBaseElement entity)
		{
			// Builds message 3435 with the element as its single Entity parameter.
			RawMessage result = CreateTlDoesNotSupportPerInstanceElementsMessage();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create TlDoesNotSupportPerInstanceElementsMessage1
		/// </summary>
		private static RawMessage CreateTlDoesNotSupportPerInstanceElementsMessage1()
		{
			// Factory for number 3436 with Severity value 5.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3436, (Severity) 5, (DialogFormat) 1, null);
		}

		/// <summary>
		/// Create TlDoesNotSupportPerInstanceElementsMessage1
		/// </summary>
		/// <param name="entity">Current Entity.</param>
		internal static RawMessage TlDoesNotSupportPerInstanceElementsMessage1(IBaseElement entity)
		{
			// Builds message 3436. Apart from the suffix it mirrors
			// TlDoesNotSupportPerInstanceElementsMessage, and only the message number differs.
			RawMessage result = CreateTlDoesNotSupportPerInstanceElementsMessage1();
			string name; 
			string qualifier; 
			torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out name, out qualifier);
			result.AddParameter(LinkType.Entity, entity, name);
			return result;
		}

		/// <summary>
		/// Create TlNoArrayInvalidationMessage
		/// </summary>
		private static RawMessage CreateTlNoArrayInvalidationMessage()
		{
			// Factory for number 3437 with Severity value 5, the highest number in this file. It
			// returns the message with no parameters attached.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3437, (Severity) 5, (DialogFormat) 1, null);
		}

	}

}
