/*
 * Gathers named string constants for the Visual Studio automation model: GUID strings keyed by
 * document, view, window, wizard, project, project item and UI context kind, unique-name markers
 * for special projects, language names and category IDs. Callers compare these strings against
 * kind or ID values, or pass them where a kind string is expected. Several values appear twice
 * under different names, such as vsViewKindCode and vsext_vk_Code, so both names match the same
 * kind. Because every member is a public const, the compiler copies each value into any assembly
 * that uses it, so changing a value here means rebuilding those callers.
 */
namespace Shimmy.Api.Utils.Dte
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Being abstract with only constants, the class holds no state. Its members are read through
    /// the type name, as in Constants.vsWindowKindOutput. A derived class can also reach them
    /// without the prefix. The hex letters are not in one case throughout (the category IDs near
    /// the end use lower case), so matching these strings against values that may differ in case
    /// needs a case-insensitive comparison such as StringComparison.OrdinalIgnoreCase.
    /// </summary>
    public abstract class Constants
    {
        /// <summary>vsDocumentKindText - {8E7B96A8-E33D-11D0-A6D5-00C04FB67F6A}</summary>
        public const string vsDocumentKindText = "{8E7B96A8-E33D-11D0-A6D5-00C04FB67F6A}";
        /// <summary>vsDocumentKindHTML - {C76D83F8-A489-11D0-8195-00A0C91BBEE3}</summary>
        public const string vsDocumentKindHTML = "{C76D83F8-A489-11D0-8195-00A0C91BBEE3}";
        /// <summary>vsDocumentKindResource - {00000000-0000-0000-0000-000000000000}</summary>
        public const string vsDocumentKindResource = "{00000000-0000-0000-0000-000000000000}";
        /// <summary>vsDocumentKindBinary - {25834150-CD7E-11D0-92DF-00A0C9138C45}</summary>
        public const string vsDocumentKindBinary = "{25834150-CD7E-11D0-92DF-00A0C9138C45}";
        /// <summary>vsViewKindPrimary - {00000000-0000-0000-0000-000000000000}</summary>
        public const string vsViewKindPrimary = "{00000000-0000-0000-0000-000000000000}";
        /// <summary>vsViewKindAny - {FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF}</summary>
        public const string vsViewKindAny = "{FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF}";
        /// <summary>vsViewKindDebugging - {7651A700-06E5-11D1-8EBD-00A0C90F26EA}</summary>
        public const string vsViewKindDebugging = "{7651A700-06E5-11D1-8EBD-00A0C90F26EA}";
        /// <summary>vsViewKindCode - {7651A701-06E5-11D1-8EBD-00A0C90F26EA}</summary>
        public const string vsViewKindCode = "{7651A701-06E5-11D1-8EBD-00A0C90F26EA}";
        /// <summary>vsViewKindDesigner - {7651A702-06E5-11D1-8EBD-00A0C90F26EA}</summary>
        public const string vsViewKindDesigner = "{7651A702-06E5-11D1-8EBD-00A0C90F26EA}";
        /// <summary>vsViewKindTextView - {7651A703-06E5-11D1-8EBD-00A0C90F26EA}</summary>
        public const string vsViewKindTextView = "{7651A703-06E5-11D1-8EBD-00A0C90F26EA}";
        /// <summary>vsWindowKindTaskList - {4A9B7E51-AA16-11D0-A8C5-00A0C921A4D2}</summary>
        public const string vsWindowKindTaskList = "{4A9B7E51-AA16-11D0-A8C5-00A0C921A4D2}";
        /// <summary>vsWindowKindToolbox - {B1E99781-AB81-11D0-B683-00AA00A3EE26}</summary>
        public const string vsWindowKindToolbox = "{B1E99781-AB81-11D0-B683-00AA00A3EE26}";
        /// <summary>vsWindowKindCallStack - {0504FF91-9D61-11D0-A794-00A0C9110051}</summary>
        public const string vsWindowKindCallStack = "{0504FF91-9D61-11D0-A794-00A0C9110051}";
        /// <summary>vsWindowKindThread - {E62CE6A0-B439-11D0-A79D-00A0C9110051}</summary>
        public const string vsWindowKindThread = "{E62CE6A0-B439-11D0-A79D-00A0C9110051}";
        /// <summary>vsWindowKindLocals - {4A18F9D0-B838-11D0-93EB-00A0C90F2734}</summary>
        public const string vsWindowKindLocals = "{4A18F9D0-B838-11D0-93EB-00A0C90F2734}";
        /// <summary>vsWindowKindAutoLocals - {F2E84780-2AF1-11D1-A7FA-00A0C9110051}</summary>
        public const string vsWindowKindAutoLocals = "{F2E84780-2AF1-11D1-A7FA-00A0C9110051}";
        /// <summary>vsWindowKindWatch - {90243340-BD7A-11D0-93EF-00A0C90F2734}</summary>
        public const string vsWindowKindWatch = "{90243340-BD7A-11D0-93EF-00A0C90F2734}";
        /// <summary>vsWindowKindProperties - {EEFA5220-E298-11D0-8F78-00A0C9110057}</summary>
        public const string vsWindowKindProperties = "{EEFA5220-E298-11D0-8F78-00A0C9110057}";
        /// <summary>vsWindowKindSolutionExplorer - {3AE79031-E1BC-11D0-8F78-00A0C9110057}</summary>
        public const string vsWindowKindSolutionExplorer = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}";
        /// <summary>vsWindowKindOutput - {34E76E81-EE4A-11D0-AE2E-00A0C90FFFC3}</summary>
        public const string vsWindowKindOutput = "{34E76E81-EE4A-11D0-AE2E-00A0C90FFFC3}";
        /// <summary>vsWindowKindObjectBrowser - {269A02DC-6AF8-11D3-BDC4-00C04F688E50}</summary>
        public const string vsWindowKindObjectBrowser = "{269A02DC-6AF8-11D3-BDC4-00C04F688E50}";
        /// <summary>vsWindowKindMacroExplorer - {07CD18B4-3BA1-11D2-890A-0060083196C6}</summary>
        public const string vsWindowKindMacroExplorer = "{07CD18B4-3BA1-11D2-890A-0060083196C6}";
        /// <summary>vsWindowKindDynamicHelp - {66DBA47C-61DF-11D2-AA79-00C04F990343}</summary>
        public const string vsWindowKindDynamicHelp = "{66DBA47C-61DF-11D2-AA79-00C04F990343}";
        /// <summary>vsWindowKindClassView - {C9C0AE26-AA77-11D2-B3F0-0000F87570EE}</summary>
        public const string vsWindowKindClassView = "{C9C0AE26-AA77-11D2-B3F0-0000F87570EE}";
        /// <summary>vsWindowKindResourceView - {2D7728C2-DE0A-45b5-99AA-89B609DFDE73}</summary>
        public const string vsWindowKindResourceView = "{2D7728C2-DE0A-45b5-99AA-89B609DFDE73}";
        /// <summary>vsWindowKindDocumentOutline - {25F7E850-FFA1-11D0-B63F-00A0C922E851}</summary>
        public const string vsWindowKindDocumentOutline = "{25F7E850-FFA1-11D0-B63F-00A0C922E851}";
        /// <summary>vsWindowKindServerExplorer - {74946827-37A0-11D2-A273-00C04F8EF4FF}</summary>
        public const string vsWindowKindServerExplorer = "{74946827-37A0-11D2-A273-00C04F8EF4FF}";
        /// <summary>vsWindowKindCommandWindow - {28836128-FC2C-11D2-A433-00C04F72D18A}</summary>
        public const string vsWindowKindCommandWindow = "{28836128-FC2C-11D2-A433-00C04F72D18A}";
        /// <summary>vsWindowKindFindSymbol - {53024D34-0EF5-11D3-87E0-00C04F7971A5}</summary>
        public const string vsWindowKindFindSymbol = "{53024D34-0EF5-11D3-87E0-00C04F7971A5}";
        /// <summary>vsWindowKindFindSymbolResults - {68487888-204A-11D3-87EB-00C04F7971A5}</summary>
        public const string vsWindowKindFindSymbolResults = "{68487888-204A-11D3-87EB-00C04F7971A5}";
        /// <summary>vsWindowKindFindReplace - {CF2DDC32-8CAD-11D2-9302-005345000000}</summary>
        public const string vsWindowKindFindReplace = "{CF2DDC32-8CAD-11D2-9302-005345000000}";
        /// <summary>vsWindowKindFindResults1 - {0F887920-C2B6-11D2-9375-0080C747D9A0}</summary>
        public const string vsWindowKindFindResults1 = "{0F887920-C2B6-11D2-9375-0080C747D9A0}";
        /// <summary>vsWindowKindFindResults2 - {0F887921-C2B6-11D2-9375-0080C747D9A0}</summary>
        public const string vsWindowKindFindResults2 = "{0F887921-C2B6-11D2-9375-0080C747D9A0}";
        /// <summary>vsWindowKindMainWindow - {9DDABE98-1D02-11D3-89A1-00C04F688DDE}</summary>
        public const string vsWindowKindMainWindow = "{9DDABE98-1D02-11D3-89A1-00C04F688DDE}";
        /// <summary>vsWindowKindLinkedWindowFrame - {9DDABE99-1D02-11D3-89A1-00C04F688DDE}</summary>
        public const string vsWindowKindLinkedWindowFrame = "{9DDABE99-1D02-11D3-89A1-00C04F688DDE}";
        /// <summary>vsWindowKindWebBrowser - {E8B06F52-6D01-11D2-AA7D-00C04F990343}</summary>
        public const string vsWindowKindWebBrowser = "{E8B06F52-6D01-11D2-AA7D-00C04F990343}";
        /// <summary>vsWizardAddSubProject - {0F90E1D2-4999-11D1-B6D1-00A0C90F2744}</summary>
        public const string vsWizardAddSubProject = "{0F90E1D2-4999-11D1-B6D1-00A0C90F2744}";
        /// <summary>vsWizardAddItem - {0F90E1D1-4999-11D1-B6D1-00A0C90F2744}</summary>
        public const string vsWizardAddItem = "{0F90E1D1-4999-11D1-B6D1-00A0C90F2744}";
        /// <summary>vsWizardNewProject - {0F90E1D0-4999-11D1-B6D1-00A0C90F2744}</summary>
        public const string vsWizardNewProject = "{0F90E1D0-4999-11D1-B6D1-00A0C90F2744}";
        /// <summary>vsProjectKindMisc - {66A2671D-8FB5-11D2-AA7E-00C04F688DDE}</summary>
        public const string vsProjectKindMisc = "{66A2671D-8FB5-11D2-AA7E-00C04F688DDE}";
        /// <summary>vsProjectItemsKindMisc - {66A2671E-8FB5-11D2-AA7E-00C04F688DDE}</summary>
        public const string vsProjectItemsKindMisc = "{66A2671E-8FB5-11D2-AA7E-00C04F688DDE}";
        /// <summary>vsProjectItemKindMisc - {66A2671F-8FB5-11D2-AA7E-00C04F688DDE}</summary>
        public const string vsProjectItemKindMisc = "{66A2671F-8FB5-11D2-AA7E-00C04F688DDE}";
        /// <summary>vsProjectKindUnmodeled - {67294A52-A4F0-11D2-AA88-00C04F688DDE}</summary>
        public const string vsProjectKindUnmodeled = "{67294A52-A4F0-11D2-AA88-00C04F688DDE}";
        /// <summary>vsProjectKindSolutionItems - {66A26720-8FB5-11D2-AA7E-00C04F688DDE}</summary>
        public const string vsProjectKindSolutionItems = "{66A26720-8FB5-11D2-AA7E-00C04F688DDE}";
        /// <summary>vsProjectItemsKindSolutionItems - {66A26721-8FB5-11D2-AA7E-00C04F688DDE}</summary>
        public const string vsProjectItemsKindSolutionItems = "{66A26721-8FB5-11D2-AA7E-00C04F688DDE}";
        /// <summary>vsProjectItemKindSolutionItems - {66A26722-8FB5-11D2-AA7E-00C04F688DDE}</summary>
        public const string vsProjectItemKindSolutionItems = "{66A26722-8FB5-11D2-AA7E-00C04F688DDE}";
        /// <summary>vsProjectsKindSolution - {96410B9F-3542-4A14-877F-BC7227B51D3B}</summary>
        public const string vsProjectsKindSolution = "{96410B9F-3542-4A14-877F-BC7227B51D3B}";
        /// <summary>vsAddInCmdGroup - {1E58696E-C90F-11D2-AAB2-00C04F688DDE}</summary>
        public const string vsAddInCmdGroup = "{1E58696E-C90F-11D2-AAB2-00C04F688DDE}";
        /// <summary>vsContextSolutionBuilding - {ADFC4E60-0397-11D1-9F4E-00A0C911004F}</summary>
        public const string vsContextSolutionBuilding = "{ADFC4E60-0397-11D1-9F4E-00A0C911004F}";
        /// <summary>vsContextDebugging - {ADFC4E61-0397-11D1-9F4E-00A0C911004F}</summary>
        public const string vsContextDebugging = "{ADFC4E61-0397-11D1-9F4E-00A0C911004F}";
        /// <summary>vsContextFullScreenMode - {ADFC4E62-0397-11D1-9F4E-00A0C911004F}</summary>
        public const string vsContextFullScreenMode = "{ADFC4E62-0397-11D1-9F4E-00A0C911004F}";
        /// <summary>vsContextDesignMode - {ADFC4E63-0397-11D1-9F4E-00A0C911004F}</summary>
        public const string vsContextDesignMode = "{ADFC4E63-0397-11D1-9F4E-00A0C911004F}";
        /// <summary>vsContextNoSolution - {ADFC4E64-0397-11D1-9F4E-00A0C911004F}</summary>
        public const string vsContextNoSolution = "{ADFC4E64-0397-11D1-9F4E-00A0C911004F}";
        /// <summary>vsContextEmptySolution - {ADFC4E65-0397-11D1-9F4E-00A0C911004F}</summary>
        public const string vsContextEmptySolution = "{ADFC4E65-0397-11D1-9F4E-00A0C911004F}";
        /// <summary>vsContextSolutionHasSingleProject - {ADFC4E66-0397-11D1-9F4E-00A0C911004F}</summary>
        public const string vsContextSolutionHasSingleProject = "{ADFC4E66-0397-11D1-9F4E-00A0C911004F}";
        /// <summary>vsContextSolutionHasMultipleProjects - {93694FA0-0397-11D1-9F4E-00A0C911004F}</summary>
        public const string vsContextSolutionHasMultipleProjects = "{93694FA0-0397-11D1-9F4E-00A0C911004F}";
        /// <summary>vsContextMacroRecording - {04BBF6A5-4697-11D2-890E-0060083196C6}</summary>
        public const string vsContextMacroRecording = "{04BBF6A5-4697-11D2-890E-0060083196C6}";
        /// <summary>vsContextMacroRecordingToolbar - {85A70471-270A-11D2-88F9-0060083196C6}</summary>
        public const string vsContextMacroRecordingToolbar = "{85A70471-270A-11D2-88F9-0060083196C6}";
        /// <summary>vsMiscFilesProjectUniqueName - <MiscFiles></summary>
        public const string vsMiscFilesProjectUniqueName = "<MiscFiles>";
        /// <summary>vsSolutionItemsProjectUniqueName - <SolnItems></summary>
        public const string vsSolutionItemsProjectUniqueName = "<SolnItems>";
        /// <summary>vsProjectItemKindPhysicalFile - {6BB5F8EE-4483-11D3-8BCF-00C04F8EC28C}</summary>
        public const string vsProjectItemKindPhysicalFile = "{6BB5F8EE-4483-11D3-8BCF-00C04F8EC28C}";
        /// <summary>vsProjectItemKindPhysicalFolder - {6BB5F8EF-4483-11D3-8BCF-00C04F8EC28C}</summary>
        public const string vsProjectItemKindPhysicalFolder = "{6BB5F8EF-4483-11D3-8BCF-00C04F8EC28C}";
        /// <summary>vsProjectItemKindVirtualFolder - {6BB5F8F0-4483-11D3-8BCF-00C04F8EC28C}</summary>
        public const string vsProjectItemKindVirtualFolder = "{6BB5F8F0-4483-11D3-8BCF-00C04F8EC28C}";
        /// <summary>vsProjectItemKindSubProject - {EA6618E8-6E24-4528-94BE-6889FE16485C}</summary>
        public const string vsProjectItemKindSubProject = "{EA6618E8-6E24-4528-94BE-6889FE16485C}";
        /// <summary>vsext_vk_Primary - {00000000-0000-0000-0000-000000000000}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_vk_Primary = "{00000000-0000-0000-0000-000000000000}";
        /// <summary>vsext_vk_Debugging - {7651A700-06E5-11D1-8EBD-00A0C90F26EA}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_vk_Debugging = "{7651A700-06E5-11D1-8EBD-00A0C90F26EA}";
        /// <summary>vsext_vk_Code - {7651A701-06E5-11D1-8EBD-00A0C90F26EA}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_vk_Code = "{7651A701-06E5-11D1-8EBD-00A0C90F26EA}";
        /// <summary>vsext_vk_Designer - {7651A702-06E5-11D1-8EBD-00A0C90F26EA}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_vk_Designer = "{7651A702-06E5-11D1-8EBD-00A0C90F26EA}";
        /// <summary>vsext_vk_TextView - {7651A703-06E5-11D1-8EBD-00A0C90F26EA}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_vk_TextView = "{7651A703-06E5-11D1-8EBD-00A0C90F26EA}";
        /// <summary>vsext_wk_TaskList - {4A9B7E51-AA16-11D0-A8C5-00A0C921A4D2}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_wk_TaskList = "{4A9B7E51-AA16-11D0-A8C5-00A0C921A4D2}";
        /// <summary>vsext_wk_Toolbox - {B1E99781-AB81-11D0-B683-00AA00A3EE26}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_wk_Toolbox = "{B1E99781-AB81-11D0-B683-00AA00A3EE26}";
        /// <summary>vsext_wk_CallStackWindow - {0504FF91-9D61-11D0-A794-00A0C9110051}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_wk_CallStackWindow = "{0504FF91-9D61-11D0-A794-00A0C9110051}";
        /// <summary>vsext_wk_ThreadWindow - {E62CE6A0-B439-11D0-A79D-00A0C9110051}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_wk_ThreadWindow = "{E62CE6A0-B439-11D0-A79D-00A0C9110051}";
        /// <summary>vsext_wk_LocalsWindow - {4A18F9D0-B838-11D0-93EB-00A0C90F2734}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_wk_LocalsWindow = "{4A18F9D0-B838-11D0-93EB-00A0C90F2734}";
        /// <summary>vsext_wk_AutoLocalsWindow - {F2E84780-2AF1-11D1-A7FA-00A0C9110051}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_wk_AutoLocalsWindow = "{F2E84780-2AF1-11D1-A7FA-00A0C9110051}";
        /// <summary>vsext_wk_WatchWindow - {90243340-BD7A-11D0-93EF-00A0C90F2734}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_wk_WatchWindow = "{90243340-BD7A-11D0-93EF-00A0C90F2734}";
        /// <summary>vsext_wk_ImmedWindow - {98731960-965C-11D0-A78F-00A0C9110051}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_wk_ImmedWindow = "{98731960-965C-11D0-A78F-00A0C9110051}";
        /// <summary>vsext_wk_PropertyBrowser - {EEFA5220-E298-11D0-8F78-00A0C9110057}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_wk_PropertyBrowser = "{EEFA5220-E298-11D0-8F78-00A0C9110057}";
        /// <summary>vsext_wk_SProjectWindow - {3AE79031-E1BC-11D0-8F78-00A0C9110057}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_wk_SProjectWindow = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}";
        /// <summary>vsext_wk_OutputWindow - {34E76E81-EE4A-11D0-AE2E-00A0C90FFFC3}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_wk_OutputWindow = "{34E76E81-EE4A-11D0-AE2E-00A0C90FFFC3}";
        /// <summary>vsext_wk_ObjectBrowser - {269A02DC-6AF8-11D3-BDC4-00C04F688E50}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_wk_ObjectBrowser = "{269A02DC-6AF8-11D3-BDC4-00C04F688E50}";
        /// <summary>vsext_wk_ContextWindow - {66DBA47C-61DF-11D2-AA79-00C04F990343}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_wk_ContextWindow = "{66DBA47C-61DF-11D2-AA79-00C04F990343}";
        /// <summary>vsext_wk_ClassView - {C9C0AE26-AA77-11D2-B3F0-0000F87570EE}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_wk_ClassView = "{C9C0AE26-AA77-11D2-B3F0-0000F87570EE}";
        /// <summary>vsext_GUID_AddItemWizard - {0F90E1D1-4999-11D1-B6D1-00A0C90F2744}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_GUID_AddItemWizard = "{0F90E1D1-4999-11D1-B6D1-00A0C90F2744}";
        /// <summary>vsext_GUID_NewProjectWizard - {0F90E1D0-4999-11D1-B6D1-00A0C90F2744}</summary>
        [TypeLibVar((short)64)]
        public const string vsext_GUID_NewProjectWizard = "{0F90E1D0-4999-11D1-B6D1-00A0C90F2744}";
        /// <summary>dsCPP - C/C++</summary>
        [TypeLibVar((short)64)]
        public const string dsCPP = "C/C++";
        /// <summary>dsHTML_IE3 - HTML - IE 3.0</summary>
        [TypeLibVar((short)64)]
        public const string dsHTML_IE3 = "HTML - IE 3.0";
        /// <summary>dsHTML_RFC1866 - HTML 2.0 (RFC 1866)</summary>
        [TypeLibVar((short)64)]
        public const string dsHTML_RFC1866 = "HTML 2.0 (RFC 1866)";
        /// <summary>dsFortran_Fixed - Fortran Fixed</summary>
        [TypeLibVar((short)64)]
        public const string dsFortran_Fixed = "Fortran Fixed";
        /// <summary>dsFortran_Free - Fortran Free</summary>
        [TypeLibVar((short)64)]
        public const string dsFortran_Free = "Fortran Free";
        /// <summary>dsJava - Java</summary>
        [TypeLibVar((short)64)]
        public const string dsJava = "Java";
        /// <summary>dsVBSMacro - VBS Macro</summary>
        [TypeLibVar((short)64)]
        public const string dsVBSMacro = "VBS Macro";
        /// <summary>dsIDL - ODL/IDL</summary>
        [TypeLibVar((short)64)]
        public const string dsIDL = "ODL/IDL";
        /// <summary>vsCATIDSolution - {52AEFF70-BBD8-11d2-8598-006097C68E81}</summary>
        public const string vsCATIDSolution = "{52AEFF70-BBD8-11d2-8598-006097C68E81}";
        /// <summary>vsCATIDSolutionBrowseObject - {A2392464-7C22-11d3-BDCA-00C04F688E50}</summary>
        public const string vsCATIDSolutionBrowseObject = "{A2392464-7C22-11d3-BDCA-00C04F688E50}";
        /// <summary>vsCATIDMiscFilesProject - {610d4612-d0d5-11d2-8599-006097c68e81}</summary>
        public const string vsCATIDMiscFilesProject = "{610d4612-d0d5-11d2-8599-006097c68e81}";
        /// <summary>vsCATIDMiscFilesProjectItem - {610d4613-d0d5-11d2-8599-006097c68e81}</summary>
        public const string vsCATIDMiscFilesProjectItem = "{610d4613-d0d5-11d2-8599-006097c68e81}";
        /// <summary>vsCATIDGenericProject - {610d4616-d0d5-11d2-8599-006097c68e81}</summary>
        public const string vsCATIDGenericProject = "{610d4616-d0d5-11d2-8599-006097c68e81}";
        /// <summary>vsCATIDDocument - {610d4611-d0d5-11d2-8599-006097c68e81}</summary>
        public const string vsCATIDDocument = "{610d4611-d0d5-11d2-8599-006097c68e81}";

        /// <summary>
        /// A protected constructor on an abstract class means no code can create an instance
        /// directly; only a derived type's constructor can call it. The class has no instance
        /// members, so nothing is gained by creating one.
        /// </summary>
        protected Constants()
        {
        }
    }
}
