/*
 * Checks that the record layout of an application primitive data type holds VALUE entries that
 * match the type's axes. Execute gathers the VALUE entries once and runs the checks in order:
 * individual axes need an entry, shared axes must have none, and index 0, the value axis, needs
 * one unless the category is COM_AXIS. These three checks record the indices they handled in a
 * shared list, which CheckForAdditionalAxes then reads to report leftover entries. Further checks
 * compare data constraints with entry base types, and the group nesting of the value entry with
 * the input-axis count. All findings become children of one root message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems;

public class ApplicationDataTypeSwRecordLayout : ValidationRuleNormalBase
{
    /// <summary>
    /// A type whose category is not in this list passes without messages.
    /// </summary>
    private static readonly string[] ApplicableCategories = ["COM_AXIS", "CURVE", "MAP", "CUBOID", "CUBE_4", "CUBE_5"];

    public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
        base.Initialize(type, ruleAttribute, iIndex);

        RuleDescription = Resources2.ApplicationDataTypeSwRecordLayoutCompatibilityDescription;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
        // Take care that the entity is an ApplicationPrimitiveDataType that is supported by this validation rule.
        if (entity is not IApplicationPrimitiveDataType adt)
        {
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        if (!ApplicableCategories.Contains(adt.Category.Value))
        {
            return new ValidationRuleResult();
        }

        if (adt.RecordLayout is null)
        {
            return new ValidationRuleResult();
        }

        ISwRecordLayoutV[] values = GetValues(adt);
        // Filled by the three axis checks and read by CheckForAdditionalAxes.
        List<uint> checkedAxesIndices = [];

        // The checks are lazy iterators, and the spread and each AddRange enumerate them fully in
        // this order, so the indices are recorded before CheckForAdditionalAxes runs. Reordering
        // the lines would make valid entries look like extra axes.
        List<RawMessage> validationMessages = [.. ValidateIndividualAxes(adt, values, checkedAxesIndices)];
        validationMessages.AddRange(ValidateSharedAxes(adt, values, checkedAxesIndices));
        validationMessages.AddRange(ValidateValueAxis(adt, values, checkedAxesIndices));
        validationMessages.AddRange(CheckForAdditionalAxes(values, checkedAxesIndices));
        validationMessages.AddRange(ValidateDataConstrOfAdt(adt, values));
        validationMessages.AddRange(ValidateNumberOfGroupAndInputAxis(adt, values));

        if (!validationMessages.Any())
        {
            return new ValidationRuleResult();
        }

        // Every finding is nested under one root message that names the type and its record
        // layout.
        RawMessage rootMessage = SoftwareSystemsMessages.ApplicationPrimitiveDataTypeToRecordLayoutCompatibilityRootMessage(adt, adt.RecordLayout);

        foreach (RawMessage message in validationMessages)
        {
            rootMessage.AddChild(message);
        }

        ValidationRuleResult result = new();

        result.AddMessage(rootMessage, new ResultInfo(adt, this));

        return result;
    }

    /// <summary>
    /// Each individual axis with an index needs a VALUE entry with that axis number. For example,
    /// individual axes 1 and 2 with entries only for axes 0 and 1 give one message, for axis 2. The
    /// index is recorded even when it is missing, so it is not reported again as extra.
    /// </summary>
    private IEnumerable<RawMessage> ValidateIndividualAxes(IApplicationPrimitiveDataType adt, ISwRecordLayoutV[] values, IList<uint> checkedAxesIndices)
    {
        foreach (ISwCalprmAxis individualAxis in GetIndividualAxesWithIndex(adt))
        {
            // When value is zero, implicit axis for VALUE_AXIS shall be checked by ValidateValueAxis
            if (individualAxis.Category.Value == CalprmAxisCategoryEnum.VALUE_AXIS)
            {
                continue;
            }

            uint index = individualAxis.SwAxisIndex.Value.Value;

            if (!values.Any(x => x.SwRecordLayoutVAxis.Value == individualAxis.SwAxisIndex.Value))
            {
                yield return SoftwareSystemsMessages.MissingMatchingSwRecordLayoutVForIndividualAxis(ApplicationDataTypeInfo.GetAxisName(index));
            }

            checkedAxesIndices.Add(index);
        }
    }

    /// <summary>
    /// A VALUE entry for a shared axis index is reported, and the index is recorded so that
    /// CheckForAdditionalAxes does not report that entry a second time.
    /// </summary>
    private IEnumerable<RawMessage> ValidateSharedAxes(IApplicationPrimitiveDataType adt, ISwRecordLayoutV[] values, IList<uint> checkedAxesIndices)
    {
        // For COM_AXIS nothing is recorded here, so entries for shared axis indices fall through
        // to CheckForAdditionalAxes as non-existing axes.
        if (adt.Category.Value == "COM_AXIS")
        {
            yield break;
        }

        foreach (ISwCalprmAxis sharedAxis in GetSharedAxesWithIndex(adt))
        {
            uint index = sharedAxis.SwAxisIndex.Value.Value;

            if (values.Any(x => x.SwRecordLayoutVAxis.Value == sharedAxis.SwAxisIndex.Value))
            {
                yield return SoftwareSystemsMessages.InvalidSwRecordLayoutContainsValuesForSharedAxis(ApplicationDataTypeInfo.GetAxisName(index));
            }

            checkedAxesIndices.Add(index);
        }
    }

    /// <summary>
    /// For COM_AXIS, index 0 is never recorded, so an entry with axis 0 is later reported by
    /// CheckForAdditionalAxes as unexpected value-axis data.
    /// </summary>
    private IEnumerable<RawMessage> ValidateValueAxis(IApplicationPrimitiveDataType adt, ISwRecordLayoutV[] values, IList<uint> checkedAxesIndices)
    {
        if (adt.Category.Value == "COM_AXIS")
        {
            yield break;
        }

        if (!values.Any(x => x.SwRecordLayoutVAxis.Value == 0))
        {
            yield return SoftwareSystemsMessages.MissingMatchingSwRecordLayoutVForValueAxis();
        }

        checkedAxesIndices.Add(0);
    }

    /// <summary>
    /// Emits one message per VALUE entry whose axis number no earlier check recorded, and skips
    /// entries that have no axis number. For example, a CURVE with individual axis 1 records {1,
    /// 0}, so entries for axes 0, 1 and 2 give one message, for axis 2.
    /// </summary>
    private IEnumerable<RawMessage> CheckForAdditionalAxes(ISwRecordLayoutV[] values, IList<uint> checkedAxesIndices)
    {
        foreach (ISwRecordLayoutV value in values)
        {
            uint? axisNumber = value.SwRecordLayoutVAxis.Value;

            if (!axisNumber.HasValue || checkedAxesIndices.Contains(axisNumber.Value))
            {
                continue;
            }

            yield return axisNumber.Value == 0 ?
                    SoftwareSystemsMessages.InvalidSwRecordLayoutContainsValuesForValueAxis() :
                    SoftwareSystemsMessages.InvalidSwRecordLayoutContainsValuesForNonExistingAxis(ApplicationDataTypeInfo.GetAxisName(axisNumber.Value));
        }
    }

    /// <summary>
    /// Fills a list eagerly and passes it to CheckDataConstrFitsBaseType for its findings. Unlike
    /// ValidateIndividualAxes, this includes VALUE_AXIS individual axes.
    /// </summary>
    private IEnumerable<RawMessage> ValidateDataConstrOfAdt(IApplicationPrimitiveDataType adt, ISwRecordLayoutV[] values)
    {
        List<RawMessage> messages = [];

        foreach (ISwCalprmAxis individualAxis in GetIndividualAxesWithIndex(adt))
        {
            foreach (ISwRecordLayoutV value in values.Where(x => x.SwRecordLayoutVAxis.Value == individualAxis.SwAxisIndex.Value))
            {
                IApplicationPrimitiveDataType? inputVariableType = ((ISwAxisIndividual)individualAxis.SwAxisGrouped.Value!).InputVariableTypeRef.Value; //guaranteed to be an ISwAxisIndividual: by the filter in GetIndividualAxesWithIndex
                ISwBaseType? baseType = value.BaseTypeRef.Value;

                // A pair in which either the base type or the input type is unset is skipped.
                if (baseType is not null && inputVariableType is not null)
                {
                    inputVariableType.CheckDataConstrFitsBaseType(baseType, messages);
                }
            }
        }

        IApplicationPrimitiveDataType? valueType = adt.ValueAxisDataType;

        if (valueType is null)
        {
            return messages;
        }

        foreach (ISwRecordLayoutV value in values.Where(x => x.SwRecordLayoutVAxis.Value == 0))
        {
            ISwBaseType valueBaseType = value.BaseTypeRef.Value;

            if (valueBaseType is not null)
            {
                valueType.CheckDataConstrFitsBaseType(valueBaseType, messages);
            }
        }

        return messages;
    }

    /// <summary>
    /// Compares the iterator-group depth of the first axis-0 entry with the input-axis count. For
    /// example, one iterator group where 2 axes are expected reports 1 and 2. If there is no axis-0
    /// entry, this check is silent.
    /// </summary>
    private IEnumerable<RawMessage> ValidateNumberOfGroupAndInputAxis(IApplicationPrimitiveDataType adt, ISwRecordLayoutV[] values)
    {
        ISwRecordLayoutV? value = values.FirstOrDefault(x => x.SwRecordLayoutVAxis.Value == 0);

        if (value is null)
        {
            yield break;
        }

        int numberOfGroups = value.GetAncestorGroups().Count(group => group.IsIterator());
        int? expectedNumberOfGroups = adt.GetNumberOfInputAxes();

        // An expected count of -1 disables the comparison.
        if (expectedNumberOfGroups != -1 && expectedNumberOfGroups != numberOfGroups)
        {
            yield return SoftwareSystemsMessages.InvalidNumberOfSwRecordLayoutGroups(numberOfGroups, expectedNumberOfGroups.Value);
        }
    }

    /// <summary>
    /// Returns an empty sequence when the data-def props or the axis set is absent.
    /// </summary>
    private IEnumerable<ISwCalprmAxis> GetIndividualAxesWithIndex(IApplicationPrimitiveDataType adt) =>
        adt.GetSwDataDefProps()?.SwCalprmAxisSet.Value?.SwCalprmAxis
            .Where(axis => axis.SwAxisGrouped.Value is ISwAxisIndividual && axis.SwAxisIndex.Value.HasValue) ??
        Enumerable.Empty<ISwCalprmAxis>();

    private IEnumerable<ISwCalprmAxis> GetSharedAxesWithIndex(IApplicationPrimitiveDataType adt) =>
        adt.GetSwDataDefProps()?.SwCalprmAxisSet.Value?.SwCalprmAxis
            .Where(axis => axis.SwAxisGrouped.Value is ISwAxisGrouped && axis.SwAxisIndex.Value.HasValue) ??
        Enumerable.Empty<ISwCalprmAxis>();

    /// <summary>
    /// Every check in this class sees only the entries whose property is exactly "VALUE".
    /// </summary>
    private ISwRecordLayoutV[] GetValues(IApplicationPrimitiveDataType adt) =>
        adt.RecordLayout.GetAllVs().Where(x => x.SwRecordLayoutVProp.Value == "VALUE").ToArray();
}
