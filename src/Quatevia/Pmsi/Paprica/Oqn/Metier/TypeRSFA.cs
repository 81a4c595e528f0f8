using System;
namespace Quatevia.Pmsi.Paprica.Oqn.Metier {
	/// <summary>
	/// Description résumée de FormatRSFA.
	/// </summary>
	public class TypeRSFA : TypeRSF {
		#region Champs        
		/// <summary>
		/// Sexe du patient 'M' masculin, 'F' féminin 'semble être reponsable d'un bug .../...le champs est en effet à '' lorsque la carte vitale n'est pas lu (prénom alors affiché « patientAvecCleErrone ») dans une cession OQN Pas de contrôle dans le SIRSFA !
		/// </summary>
		private string sexe;
		/// <summary>
		/// Code civilite : 1: M.; 2: Mme; 3: Melle; 4: Maitre; 10: enfant - nouveau né - '99' inconnu - correspond à l'élément B5.
		/// </summary>
		private string codCivilite;
		/// <summary>
		/// Nature d'opération :<br></br><b>1</b>: Séjour, <b>2</b>: Séance, <b>3</b>: ASU, <b>4</b>: ASO, <b>5</b>: Facturation terme à terme.
		/// </summary>
		private string natOperation;
		/// <summary>
		/// Nature d'assurance : <br></br><b>20</b>: Nature d'assurance maladie générale; <b>21</b>: Idem mais avec somatothèque; <b>24</b>: Régime Alsace Moselle; <b>30</b>: AT-MP maintenus par l'erreur de l'employeur; <b>40</b>: AT-MP quand le financeur etait un risque social; <b>41</b>: AT-MP idem à 40 mati sous forme électronique; <b>42</b>: AT-MP si financeur privé (avec particularité territoriales); <b>60</b>: ordonné par l'administration pénitentiaire; <b>70</b>: affection priseen charge au titre de l'article L.115 du Code des Pensions; <b>80</b>: prise en charge par la Sécurité Sociale Minière; <b>90</b>: affection Maternité, Sage Femme, ou prestataire aux prestations à la charge d'un régime étudiant .
		/// </summary>
		private string natAssurance;
		/// <summary>
		/// Type de contrat AMC : <b>1</b>: Individuel; <b>2</b>: Collectif; <b>3</b>: Pour les élus et agents publics la Loi n°2005 - 437 du 05 Mai 2005 (Loi Fillon) rend le type de contrat de leur AMC facultatif - le codage <b>OBLIGATOIRE</b> est <b>3</b>.
		/// </summary>
		private string typContratAMC;
		/// <summary>
		/// Justification d'exonération du TM : '<b>0</b>' : sans objet (majoration), '<b>1</b>' : exonéré suite à C4 ou C15, '<b>2</b>' : exonéré suite à C9, '<b>3</b>' : exonéré suite à C14 (Revenus inférieurs au plafonds), '<b>4</b>' : exonéré suite à C14 (Assiette TM nullle), '<b>9</b>' : règles spécifiques de facturation informatisée.
		/// </summary>
		private string justifExoTM;
		/// <summary>
		/// Pseudo Code PCH du produit Maisons Santé - CCAM (Edition 2014)
		/// </summary>
		private string codPCH;
		/// <summary>
		/// Groupe régime.
		/// </summary>
		private string codGdregime;
		/// <summary>
		/// Date de naissance
		/// </summary>
		private string dateNaiss;
		/// <summary>
		/// Rang de naissance.
		/// </summary>
		private string rangNaiss;
		/// <summary>
		/// Date d'entrée AAAAMMJJ
		/// </summary>
		private string dateEntree;
		/// <summary>
		/// Date de sortie AAAAMMJJ
		/// </summary>
		private string dateSortie;
		/// <summary>
		/// Total base de remboursement tous prestataires. Conforme à A5.09020 pour les actes PMSI et pour les actes hors PMSI hors les scanners et irm.
		/// </summary>
		private string totBaseRembPH;
		/// <summary>
		/// Total montant remb AMO tous prestataires. Conforme à A5.05020 pour les actes PMSI et pour les actes hors PMSI hors les scanners et irm.
		/// </summary>
		private string totRembAMOPH;
		/// <summary>
		/// Total honoraire facturé. Conforme à A5.06020 pout tous les types de prestation.
		/// </summary>
		private string totHonFact;
		/// <summary>
		/// Total hono AMO. Conforme à A5.07020 pour tous les types de prestation.
		/// </summary>
		private string totHonRembAM;
		/// <summary>
		/// Total participation assuré. Conforme à A5.13020 pour les actes PMSI et pour les actes hors PMSI hors les scanners et irm.
		/// </summary>
		private string totPartAssOC;
		/// <summary>
		/// Total montant remb OC tous prestataires. Conforme à A5.08020 pour les actes PMSI et pour les actes hors PMSI hors les scanners et irm.
		/// </summary>
		private string totRembOCpourPH;
		/// <summary>
		/// Total honoraires OC. Conforme à A5.09020 pour tous les types de prestation.
		/// </summary>
		private string totRembOCpourHon;
		/// <summary>
		/// Montant total facture Conforme à la somme A5.11020 + A5.12020.
		/// </summary>
		private string montTotFact;
		/// <summary>
		/// Etat liquidatif de la facture (A5.18020) :<b>0</b>: Ok, <b>1</b>: Ko, <b>2</b>: Prélèvement frais, <b>3</b>: Validation mensuelle.
		/// </summary>
		private string etatLiqFact;
		/// <summary>
		/// Indicateur de dématérialisation de la prise en charge AMO-AMC dans le cadre de la CMU ou de l’ACS 
		///Permet la dématérialisation de la facturation dans le cadre de l’ACS et de la CMU.
		///
		///0 : bénéficiaire carte d’adhérent AMO et Complémentaire (hors ACS et CMU) ou Carte Vitale seulement (hors ACS et CMU) ou bénéficiaire de la CMU de base ou complémentaire facturé à plus de 1000 euros ou compte non soldé par AMO ou bénéficiaire ACS facturé à plus de 3000 € ou carte vitale arrivée à échéance ou hospitalisation totale >= 30 jours ou facture hospitalière dont le total est supérieur à 3000 € ou factures en cours dont le total est supérieur à 3000 € ou prise en charge en AT/MP ou patient résidant à l’étranger ou ALD ou DDRE ;
		/// 
		///   
		/// 
		///1 : cas général (prise en charge en AT//MP exclue),
		///
		///   
		/// 
		///2 : risque majeur ;
		///
		///3 : réinspecté dans le mois ;
		///
		///4 : donation de sang ;
		///
		///5 : HIV temporaire (ouverture temporaire du droit ouvert rétroactivement).
		/// </summary>
		private string beneficiaireCMU;
		#endregion
		#region Accesseurs
		/// <summary>
		/// Sexe du patient 'M' masculin, 'F' féminin 'semble être reponsable d'un bug .../...le champs est en effet à '' lorsque la carte vitale n'est pas lu (prénom alors affiché « patientAvecCleErrone ») dans une cession OQN Pas de contrôle dans le SIRSFA !
		/// </summary>
		public string Sexe 
		{
			// Sexe is stored as read from the line. It can be blank, so it is not limited to M or
			// F.
			get { return this.sexe; }
			set { this.sexe = value; }
		}
		/// <summary>
		/// Code civilite : 1: M.; 2: Mme; 3: Melle; 4: Maitre; 10: enfant - nouveau né - '99' inconnu - correspond à l'élément B5.
		/// </summary>
		public string CodCivilite 
		{
			get { return this.codCivilite; }
			set { this.codCivilite = value; }
		}
		/// <summary>
		/// Nature d'opération :<br></br><b>1</b>: Séjour, <b>2</b>: Séance, <b>3</b>: ASU, <b>4</b>: ASO, <b>5</b>: Facturation terme à terme.
		/// </summary>
		public string NatOperation 
		{
			get { return this.natOperation; }
			set { this.natOperation = value; }
		}
		/// <summary>
		/// Nature d'assurance : <br></br><b>20</b>: Nature d'assurance maladie générale; <b>21</b>: Idem mais avec somatothèque; <b>24</b>: Régime Alsace Moselle; <b>30</b>: AT-MP maintenus par l'erreur de l'employeur; <b>40</b>: AT-MP quand le financeur etait un risque social; <b>41</b>: AT-MP idem à 40 mati sous forme électronique; <b>42</b>: AT-MP si financeur privé (avec particularité territoriales); <b>60</b>: ordonné par l'administration pénitentiaire; <b>70</b>: affection priseen charge au titre de l'article L.115 du Code des Pensions; <b>80</b>: prise en charge par la Sécurité Sociale Minière; <b>90</b>: affection Maternité, Sage Femme, ou prestataire aux prestations à la charge d'un régime étudiant .
		/// </summary>
		public string NatAssurance 
		{
			get { return this.natAssurance; }
			set { this.natAssurance = value; }
		}
		/// <summary>
		/// Type de contrat AMC : <b>1</b>: Individuel; <b>2</b>: Collectif; <b>3</b>: Pour les élus et agents publics la Loi n°2005 - 437 du 05 Mai 2005 (Loi Fillon) rend le type de contrat de leur AMC facultatif - le codage <b>OBLIGATOIRE</b> est <b>3</b>.
		/// </summary>
		public string TypContratAMC 
		{
			get { return this.typContratAMC; }
			set { this.typContratAMC = value; }
		}
		/// <summary>
		/// Justification d'exonération du TM : '<b>0</b>' : sans objet (majoration), '<b>1</b>' : exonéré suite à C4 ou C15, '<b>2</b>' : exonéré suite à C9, '<b>3</b>' : exonéré suite à C14 (Revenus inférieurs au plafonds), '<b>4</b>' : exonéré suite à C14 (Assiette TM nullle), '<b>9</b>' : règles spécifiques de facturation informatisée.
		/// </summary>
		public string JustifExoTM 
		{
			get { return this.justifExoTM; }
			set { this.justifExoTM = value; }
		}
		/// <summary>
		/// Pseudo Code PCH du produit Maisons Santé - CCAM (Edition 2014)
		/// </summary>
		public string CodPCH 
		{
			get { return this.codPCH; }
			set { this.codPCH = value; }
		}
		/// <summary>
		/// Groupe régime.
		/// </summary>
		public string CodGdregime 
		{
			get { return this.codGdregime; }
			set { this.codGdregime = value; }
		}
		/// <summary>
		/// Date de naissance
		/// </summary>
		public string DateNaiss 
		{
			get { return this.dateNaiss; }
			set { this.dateNaiss = value; }
		}
		/// <summary>
		/// Rang de naissance.
		/// </summary>
		public string RangNaiss 
		{
			get { return this.rangNaiss; }
			set { this.rangNaiss = value; }
		}
		/// <summary>
		/// Date d'entrée AAAAMMJJ
		/// </summary>
		public string DateEntree 
		{
			get { return this.dateEntree; }
			set { this.dateEntree = value; }
		}
		/// <summary>
		/// Date de sortie AAAAMMJJ
		/// </summary>
		public string DateSortie 
		{
			get { return this.dateSortie; }
			set { this.dateSortie = value; }
		}
		/// <summary>
		/// Total base de remboursement tous prestataires. Conforme à A5.09020 pour les actes PMSI et pour les actes hors PMSI hors les scanners et irm.
		/// </summary>
		public string TotBaseRembPH 
		{
			get { return this.totBaseRembPH; }
			set { this.totBaseRembPH = value; }
		}
		/// <summary>
		/// Total montant remb AMO tous prestataires. Conforme à A5.05020 pour les actes PMSI et pour les actes hors PMSI hors les scanners et irm.
		/// </summary>
		public string TotRembAMOPH 
		{
			get { return this.totRembAMOPH; }
			set { this.totRembAMOPH = value; }
		}
		/// <summary>
		/// Total honoraire facturé. Conforme à A5.06020 pout tous les types de prestation.
		/// </summary>
		public string TotHonFact 
		{
			get { return this.totHonFact; }
			set { this.totHonFact = value; }
		}
		/// <summary>
		/// Total hono AMO. Conforme à A5.07020 pour tous les types de prestation.
		/// </summary>
		public string TotHonRembAM 
		{
			get { return this.totHonRembAM; }
			set { this.totHonRembAM = value; }
		}
		/// <summary>
		/// Total participation assuré. Conforme à A5.13020 pour les actes PMSI et pour les actes hors PMSI hors les scanners et irm.
		/// </summary>
		public string TotPartAssOC 
		{
			get { return this.totPartAssOC; }
			set { this.totPartAssOC = value; }
		}
		/// <summary>
		/// Total montant remb OC tous prestataires. Conforme à A5.08020 pour les actes PMSI et pour les actes hors PMSI hors les scanners et irm.
		/// </summary>
		public string TotRembOCpourPH 
		{
			get { return this.totRembOCpourPH; }
			set { this.totRembOCpourPH = value; }
		}
		/// <summary>
		/// Total honoraires OC. Conforme à A5.09020 pour tous les types de prestation.
		/// </summary>
		public string TotRembOCpourHon
		{
			get { return this.totRembOCpourHon; }
			set { this.totRembOCpourHon = value; }
		}
		/// <summary>
		/// Montant total facture Conforme à la somme A5.11020 + A5.12020.
		/// </summary>
		public string MontTotFact 
		{
			get { return this.montTotFact; }
			set { this.montTotFact = value; }
		}
		/// <summary>
		/// Etat liquidatif de la facture (A5.18020) :<b>0</b>: Ok, <b>1</b>: Ko, <b>2</b>: Prélèvement frais, <b>3</b>: Validation mensuelle.
		/// </summary>
		public string EtatLiqFact 
		{
			get { return this.etatLiqFact; }
			set { this.etatLiqFact = value; }
		}
		/// <summary>
		/// Indicateur de dématérialisation de la prise en charge AMO-AMC dans le cadre de la CMU ou de l’ACS 
		///Permet la dématérialisation de la facturation dans le cadre de l’ACS et de la CMU.
		///
		///0 : bénéficiaire carte d’adhérent AMO et Complémentaire (hors ACS et CMU) ou Carte Vitale seulement (hors ACS et CMU) ou bénéficiaire de la CMU de base ou complémentaire facturé à plus de 1000 euros ou compte non soldé par AMO ou bénéficiaire ACS facturé à plus de 3000 € ou carte vitale arrivée à échéance ou hospitalisation totale >= 30 jours ou facture hospitalière dont le total est supérieur à 3000 € ou factures en cours dont le total est supérieur à 3000 € ou prise en charge en AT/MP ou patient résidant à l’étranger ou ALD ou DDRE ;
		/// 
		///   
		/// 
		///1 : cas général (prise en charge en AT//MP exclue),
		///
		///   
		/// 
		///2 : risque majeur ;
		///
		///3 : réinspecté dans le mois ;
		///
		///4 : donation de sang ;
		///
		///5 : HIV temporaire (ouverture temporaire du droit ouvert rétroactivement).
		/// </summary>
		public string BeneficiaireCMU 
		{
			// This holds the single character at offset 156 when the record comes from ParseLigne.
			get { return this.beneficiaireCMU; }
			set { this.beneficiaireCMU = value; }
		}
		#endregion
		#region Constructeurs
		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public TypeRSFA() {}
		/// <summary>
		/// Cible des éléments de ListeFacture de la classe ProcessAsynchroneImport
		/// </summary>
		/// <param name="formatRSFA">Une ligne de la table prestation du schéma B1-84 du SIRSFA</param>
		public TypeRSFA(TypeRSFA formatRSFA) 
		{
			// This makes a field-by-field copy of another record. A null argument throws on the
			// first read. Fields are strings, so sharing the references lets neither record change
			// the other's values through this class.
			this.NoLig = formatRSFA.NoLig;
			this.CleImmat = formatRSFA.CleImmat;
			// Fields of this class are written through their backing fields, while inherited ones
			// (NoLig, CleImmat, NumEntree and the like) go through their properties. A new field
			// added to either class must be added here too, or copies will leave it null.
			this.codCivilite = formatRSFA.CodCivilite;
			this.codGdregime = formatRSFA.CodGdregime;
			this.codPCH = formatRSFA.CodPCH;
			this.dateEntree = formatRSFA.DateEntree;
			this.dateNaiss = formatRSFA.DateNaiss;
			this.dateSortie = formatRSFA.DateSortie;
			this.etatLiqFact = formatRSFA.EtatLiqFact;
			this.justifExoTM = formatRSFA.JustifExoTM;
			this.montTotFact = formatRSFA.MontTotFact;
			this.natAssurance = formatRSFA.NatAssurance;
			this.natOperation = formatRSFA.NatOperation;
			this.NumEntree = formatRSFA.NumEntree;
			this.NumFacture = formatRSFA.NumFacture;
			this.NumFINESSEtab = formatRSFA.NumFINESSEtab;
			this.NumFINESSJur = formatRSFA.NumFINESSJur;
			this.NumImmat = formatRSFA.NumImmat;
			this.RangBeneficiaire = formatRSFA.RangBeneficiaire;
			this.rangNaiss = formatRSFA.RangNaiss;
			this.sexe = formatRSFA.Sexe;
			this.totBaseRembPH = formatRSFA.TotBaseRembPH;
			this.totHonFact = formatRSFA.TotHonFact;
			this.totHonRembAM = formatRSFA.TotHonRembAM;
			this.totPartAssOC = formatRSFA.TotPartAssOC;
			this.totRembAMOPH = formatRSFA.TotRembAMOPH;
			this.totRembOCpourHon = formatRSFA.TotRembOCpourHon;
			this.totRembOCpourPH = formatRSFA.TotRembOCpourPH;
			this.typContratAMC = formatRSFA.TypContratAMC;
			this.TypeEnreg = formatRSFA.TypeEnreg;
			// BeneficiaireCMU goes through its property, which only stores the value, so this is
			// the same as writing the field.
			this.BeneficiaireCMU = formatRSFA.BeneficiaireCMU;
		}
		/// <summary>
		/// Constructeur de la classe FormatRSFA
		/// </summary>
		/// <param name="nolig">Le compteur de ligne dans le fichier source</param>
		/// <param name="typeEnreg">Par défaut tous les enregistrements type P</param>
		/// <param name="numFINESSJur">Numéro FINESS Juridique de l'établissement réalisateur de la facture</param>
		/// <param name="numFINESSEtab">Numéro FINESS Etab de l'établissement réalisateur de la facture </param>
		/// <param name="sexe">Sexe du bénéficiaire de la prestation,'M' masculin, 'F' féminin 'semble être reponsable d'un bug .../...le champs est en effet à '' lorsque la carte vitale n'est pas lu (prénom alors affiché « patientAvecCleErrone ») dans une cession OQN Pas de contrôle dans le SIRSFA ! </param>
		/// <param name="numEntree">Correspond au NDA</param>
		/// <param name="codCivilite">1: M.; 2: Mme; 3: Melle; 4: Maitre; 10: enfant - nouveau né - '99' inconnu - </param>
		/// <param name="numImmat">Numéro d'immatriculation du bénéficiaire dans le régime de base, soir le NIR (pas de clé)</param>
		/// <param name="cleImmat">Clé du numéro d'immatriculation </param>
		/// <param name="rangBeneficiaire">Rang du bénéficiaire soit, "01" acheteur, "02" 1er bénéficiaire des droits de l'acheteur, "03" 2ème bénéficiaire, ... s'il n'est pas acheteur zfill(2)</param>
		/// <param name="numFacture">Numéro de facture</param>
		/// <param name="natOperation">Nature d'opération
		///1: Séjour,
		///2: Séance,
		///3: ASU,
		///4: ASO,
		///5: Facturation terme à terme
		///</param>
		/// <param name="natAssurance">Nature d'assurance
		///20: Nature d'assurance maladie générale,
		///21: Idem mais avec somatothèque,
		///24: Régime Alsace Moselle,
		///30: AT-MP maintenus par l'erreur de l'employeur,
		///40: AT-MP quand le financeur etait un risque social,
		///41: AT-MP idem à 40 mati sous forme électronique,
		///42: AT-MP si financeur privé (avec particularité territoriales),
		///60: ordonné par l'administration pénitentiaire,
		///70: affection priseen charge au titre de l'article L.115 du Code des Pensions,
		///80: prise en charge par la Sécurité Sociale Minière,
		///90: affection Maternité, Sage Femme, ou prestataire aux prestations à la charge d'un régime étudiant 
		///</param>
		/// <param name="typContratAMC">Type de contrat AMC
		///1: Individuel,
		///2: Collectif,
		///3: Pour les élus et agents publics la Loi n°2005 - 437 du 05 Mai 2005 (Loi Fillon) rend le type de contrat de leur AMC facultatif - le codage OBLIGATOIRE est 3
		///</param>
		/// <param name="justifExoTM">Justification d'exonération du TM
		///'0' : sans objet (majoration),
		///'1' : exonéré suite à C4 ou C15,
		///'2' : exonéré suite à C9,
		///'3' : exonéré suite à C14 (Revenus inférieurs au plafonds),
		///'4' : exonéré suite à C14 (Assiette TM nullle),
		///'9' : règles spécifiques de facturation informatisée
		///</param>
		/// <param name="codPCH">Pseudo Code PCH du produit Maisons Santé - CCAM (Edition 2014)</param>
		/// <param name="codGdregime">Groupe régime de l'assuré</param>
		/// <param name="dateNaiss">AAAAMMJJ</param>
		/// <param name="rangNaiss">Rang de naissance de l'assuré</param>
		/// <param name="dateEntree">AAAAMMJJ</param>
		/// <param name="dateSortie">AAAAMMJJ</param>
		/// <param name="totBaseRembPH">Total base de remboursement tous prestataires
		///Conforme à A5.09020 pour les actes PMSI et pour les actes hors PMSI hors les scanners et irm
		///</param>
		/// <param name="totRembAMOPH">Total montant remb AMO tous prestataires
		///Conforme à A5.05020 pour les actes PMSI et pour les actes hors PMSI hors les scanners et irm
		///</param>
		/// <param name="totHonFact">Total honoraire facturé
		///Conforme à A5.06020 pout tous les types de prestation
		///</param>
		/// <param name="totHonRembAM">Total hono AMO
		///Conforme à A5.07020 pour tous les types de prestation
		///</param>
		/// <param name="totPartAssOC">Total participation assuré
		///Conforme à A5.13020 pour les actes PMSI et pour les actes hors PMSI hors les scanners et irm
		///</param>
		/// <param name="totRembOCpourPH">Total montant remb OC tous prestataires
		///Conforme à A5.08020 pour les actes PMSI et pour les actes hors PMSI hors les scanners et irm
		///</param>
		/// <param name="totRembOCpourHon">Total honoraires OC
		///Conforme à A5.09020 pour tous les types de prestation
		///</param>
		/// <param name="montTotFact">Montant total facture
		///Conforme à la somme A5.11020 + A5.12020
		///</param>
		/// <param name="etatLiqFact">Etat liquidatif de la facture
		///(A5.18020) :
		///0: Ok,
		///1: Ko,
		///2: Prélèvement frais,
		///3: Validation mensuelle
		///</param>
		/// <param name="beneficiareCMU">Indicateur de dématérialisation de la prise en charge AMO-AMC dans le cadre de la CMU ou de l’ACS 
		///Permet la dématérialisation de la facturation dans le cadre de l’ACS et de la CMU.
		///
		///0 : bénéficiaire carte d’adhérent AMO et Complémentaire (hors ACS et CMU) ou 
		///Carte Vitale seulement (hors ACS et CMU) ou
		///bénéficiaire de la CMU de base ou complémentaire facturé à plus de 1000 euros ou 
		///compte non soldé par AMO ou 
		///bénéficiaire ACS facturé à plus de 3000 € ou
		///carte vitale arrivée à échéance ou 
		///hospitalisation totale >= 30 jours ou
		///facture hospitalière dont le total est supérieur à 3000 € ou
		///factures en cours dont le total est supérieur à 3000 € ou
		///prise en charge en AT/MP ou
		///patient résidant à l’étranger ou
		///ALD ou
		///DDRE ;
		/// 
		///   
		/// 
		///1 : cas général (prise en charge en AT//MP exclue),
		///
		///   
		/// 
		///2 : risque majeur ;
		///
		///3 : réinspecté dans le mois ;
		///
		///4 : donation de sang ;
		///
		///5 : HIV temporaire (ouverture temporaire du droit ouvert rétroactivement).
		///</param>
		///
		public TypeRSFA(int nolig, string typeEnreg, string numFINESSJur, string numFINESSEtab, string sexe, string numEntree, string codCivilite, 
						string numImmat, string cleImmat, string rangBeneficiaire, string numFacture, string natOperation, string natAssurance, 
						string typContratAMC, string justifExoTM, string codPCH, string codGdregime, string dateNaiss, string rangNaiss, string dateEntree, 
						string dateSortie, string totBaseRembPH, string totRembAMOPH, string totHonFact, string totHonRembAM, string totPartAssOC, 
						string totRembOCpourPH, string totRembOCpourHon, string montTotFact, string etatLiqFact, string beneficiareCMU) 
		{
			// The arguments are stored as given, with no length, case or null checks. Unlike
			// ParseLigne, nothing is upper-cased here.
			this.NoLig = nolig;
			this.CleImmat = cleImmat;
			this.codCivilite = codCivilite;
			this.codGdregime = codGdregime;
			this.codPCH = codPCH;
			this.dateEntree = dateEntree;
			this.dateNaiss = dateNaiss;
			this.dateSortie = dateSortie;
			this.etatLiqFact = etatLiqFact;
			this.justifExoTM = justifExoTM;
			this.natAssurance = natAssurance;
			this.natOperation = natOperation;
			this.montTotFact = montTotFact;
			this.NumEntree = numEntree;
			this.NumFacture = numFacture;
			this.NumFINESSEtab = numFINESSEtab;
			this.NumFINESSJur = numFINESSJur;
			this.NumImmat = numImmat;
			this.RangBeneficiaire = rangBeneficiaire;
			this.rangNaiss = rangNaiss;
			this.sexe = sexe;
			this.totBaseRembPH = totBaseRembPH;
			this.totHonFact = totHonFact;
			this.totHonRembAM = totHonRembAM;
			this.totPartAssOC = totPartAssOC;
			this.totRembAMOPH = totRembAMOPH;
			this.totRembOCpourHon = totRembOCpourHon;
			this.totRembOCpourPH = totRembOCpourPH;
			this.typContratAMC = typContratAMC;
			this.TypeEnreg = typeEnreg;
			// The parameter is spelled beneficiareCMU. It feeds the BeneficiaireCMU property.
			this.BeneficiaireCMU = beneficiareCMU;
		}
		#endregion
		#region Méthode statique
		/// <summary>
		/// Analyse les lignes RSFA et en fonction du format renseigne les champs du Format RSFA. Compte le nb de lignes lues, en excluant les lignes de commentaires. Compte les erreurs de longueur.
		/// </summary>
		/// <param name="ligneRSFA">Une ligne des résultats d'un appel à OQN</param>
		/// <param name="nbErrLg">Compteur du nb d'erreur de longueur (renvoyé)</param>
		/// <param name="nbErrFINESS">Compteur du nb d'erreur d'identification d'établissement (renvoyé)</param>
		/// <param name="nbLu">Compteur du nb de lignes formatées (renvoyé)</param>
		public static TypeRSFA ParseLigne(string ligneRSFA, ref int nbErrLg, ref int nbErrFINESS, ref int nbLu) {
			// The record is built before the length check, but on a wrong length the method
			// returns null, so callers must test for null before using the result.
			TypeRSFA typeRSFA = new TypeRSFA();
			try {
				// Only a line of exactly 166 characters is parsed, so trailing spaces or a missing
				// final field put a line in the length-error count, not in a record. Nothing is
				// trimmed first. A null line throws on Length, lands in the catch below and is
				// reported as an unreadable line.
				if (ligneRSFA.Length == 166) {
					// The line number comes from nbLu as the caller passes it. This method reads
					// nbLu but never changes it, and it never touches nbErrFINESS, so any counting
					// of read lines is left to the caller.
					typeRSFA.NoLig = nbLu;
					// The offsets are zero-based and follow one another with no gap. Each field
					// starts where the previous one ends, for example NumImmat covers 30 to 42 and
					// CleImmat starts at 43. Changing one width shifts every field after it.
					typeRSFA.TypeEnreg = ligneRSFA.Substring(TypeCodeStart,TypeCodeLength).ToUpper();
					typeRSFA.NumFINESSJur = ligneRSFA.Substring(PrefixLength,NumFinessJurLength).ToUpper();
					typeRSFA.NumFINESSEtab = ligneRSFA.Substring(EtabStart,NumFinessEtabLength).ToUpper();
					// Sexe is taken as is, not upper-cased, so a blank or lower-case value passes
					// through unchanged.
					typeRSFA.Sexe = ligneRSFA.Substring(19,1);
					typeRSFA.NumEntree = ligneRSFA.Substring(20,9);
					typeRSFA.CodCivilite = ligneRSFA.Substring(29,1);
					typeRSFA.NumImmat = ligneRSFA.Substring(30,13).ToUpper();
					typeRSFA.CleImmat = ligneRSFA.Substring(43,2);
					// RangBeneficiaire is read over three characters, 45 to 47, so NumFacture
					// starts at 48.
					typeRSFA.RangBeneficiaire = ligneRSFA.Substring(45,3);
					typeRSFA.NumFacture = ligneRSFA.Substring(48,9);
					typeRSFA.NatOperation = ligneRSFA.Substring(57,1);
					typeRSFA.NatAssurance = ligneRSFA.Substring(58,2);
					typeRSFA.TypContratAMC =  ligneRSFA.Substring(60,2);
					// Only TypeEnreg, the two FINESS numbers, NumImmat and JustifExoTM are
					// upper-cased. Callers comparing other fields must not rely on their case.
					typeRSFA.JustifExoTM = ligneRSFA.Substring(62,1).ToUpper();
					typeRSFA.CodPCH = ligneRSFA.Substring(63,1);
					typeRSFA.CodGdregime = ligneRSFA.Substring(64,2);
					typeRSFA.DateNaiss = ligneRSFA.Substring(66,8);
					typeRSFA.RangNaiss = ligneRSFA.Substring(74,1);
					typeRSFA.DateEntree = ligneRSFA.Substring(75,8);
					typeRSFA.DateSortie = ligneRSFA.Substring(83,8);
					// The eight amounts are eight-character strings kept unconverted, back to back
					// from 91: 91 + 8 × 8 = 155, where EtatLiqFact starts.
					typeRSFA.TotBaseRembPH = ligneRSFA.Substring(91,8);
					typeRSFA.TotRembAMOPH = ligneRSFA.Substring(99,8);
					typeRSFA.TotHonFact = ligneRSFA.Substring(107,8);
					typeRSFA.TotHonRembAM = ligneRSFA.Substring(115,8);
					typeRSFA.TotPartAssOC = ligneRSFA.Substring(123,8);
					typeRSFA.TotRembOCpourPH = ligneRSFA.Substring(131,8);
					typeRSFA.TotRembOCpourHon = ligneRSFA.Substring(139,8);
					typeRSFA.MontTotFact = ligneRSFA.Substring(147,8);
					typeRSFA.EtatLiqFact = ligneRSFA.Substring(155,1);
					// BeneficiaireCMU at 156 is the last field read. Characters 157 to 165 are
					// still required by the length check but are not stored.
					typeRSFA.BeneficiaireCMU = ligneRSFA.Substring(156,1);
				} else {
					// The length counter is shared through ref, so it accumulates across calls.
					// Only the caller resets it.
					nbErrLg += 1;
					return null;
				}
			} catch {
				// Any failure inside the block is replaced by a plain Exception whose message
				// embeds the raw line. The original exception and its type are not passed on.
				throw new Exception(String.Format(CaptionCancel.caMessages.ui_PCentrale24, ligneRSFA));
			}
			// This is reached only for a 166-character line, so a non-null result always has every
			// field above filled from the line.
			return typeRSFA;
		}
		#endregion
	}
}
