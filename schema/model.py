# Writes src/Model/*.csdl|ssdl|msl and schema/*.sql from the entity classes in src and the DbSets of each context.
# Run from anywhere: python3 schema/model.py
import re,os,glob
import pathlib
ROOT=str(pathlib.Path(__file__).resolve().parent.parent)
SRC=ROOT+'/src'
files={p:open(p,encoding='utf-8-sig').read() for p in glob.glob(SRC+'/*.cs')}
classes={}
for p,s in files.items():
    for m in re.finditer(r'public (?:partial )?class (\w+)\s*(?::[^\{]*)?\{',s):
        name=m.group(1)
        # body: balanced braces
        i=m.end(); depth=1
        while depth:
            c=s[i]; depth+= (c=='{')-(c=='}'); i+=1
        body=s[m.end():i-1]
        props=[]
        for pm in re.finditer(r'public (?:virtual )?([\w\.<>\?]+) (\w+) \{ get; set; \}',body):
            props.append((pm.group(1),pm.group(2)))
        classes.setdefault(name,[]).extend(props)
def dbsets(ctxfile):
    s=files[SRC+'/'+ctxfile]
    return re.findall(r'DbSet<(\w+)> (\w+) \{',s)
TYPES={'int':('Int32','int','INTEGER'),'long':('Int64','integer','INTEGER'),'double':('Double','real','REAL'),
       'decimal':('Decimal','decimal','NUMERIC'),'bool':('Boolean','bit','BOOLEAN'),'DateTime':('DateTime','datetime','DATETIME'),
       'string':('String','nvarchar','TEXT'),'byte[]':('Binary','blob','BLOB'),'float':('Single','real','REAL')}
def norm(t):
    t=t.replace('System.','')
    t={'Double':'double','Int32':'int','Boolean':'bool','String':'string','Decimal':'decimal','Int64':'long'}.get(t,t)
    nul=False
    m=re.match(r'Nullable<(\w+)>',t)
    if m: t=m.group(1); nul=True
    if t.endswith('?'): t=t[:-1]; nul=True
    t={'Double':'double','Int32':'int','Boolean':'bool','String':'string','Decimal':'decimal','Int64':'long'}.get(t,t)
    if t in ('string','byte[]'): nul=True
    return t,nul
KEYS={'GorevlerDb':'IdGorev','Urunler':'UrunId','Urunler2':'UrunId','Satis1':'SatisId','Sepet':'SepetId'}
def gen(ctx,ctxfile,ns,out):
    sets=dbsets(ctxfile)
    csdl=['<?xml version="1.0" encoding="utf-8"?>',f'<Schema Namespace="{ns}" Alias="Self" annotation:UseStrongSpatialTypes="false" xmlns:annotation="http://schemas.microsoft.com/ado/2009/02/edm/annotation" xmlns="http://schemas.microsoft.com/ado/2009/11/edm">',
          f'  <EntityContainer Name="{ctx}" annotation:LazyLoadingEnabled="true">']
    ssdl=['<?xml version="1.0" encoding="utf-8"?>',f'<Schema Namespace="{ns}.Store" Provider="System.Data.SQLite.EF6" ProviderManifestToken="ISO8601" Alias="Self" xmlns:store="http://schemas.microsoft.com/ado/2007/12/edm/EntityStoreSchemaGenerator" xmlns="http://schemas.microsoft.com/ado/2009/11/edm/ssdl">',
          f'  <EntityContainer Name="{ns}StoreContainer">']
    msl=['<?xml version="1.0" encoding="utf-8"?>','<Mapping Space="C-S" xmlns="http://schemas.microsoft.com/ado/2009/11/mapping/cs">',
         f'  <EntityContainerMapping StorageEntityContainer="{ns}StoreContainer" CdmEntityContainer="{ctx}">']
    ddl=[]
    ctypes=[];stypes=[]
    for ent,setname in sets:
        props=classes[ent]
        key=KEYS.get(ent,'Id')
        assert key in [p for t,p in props],(ent,key)
        csdl.append(f'    <EntitySet Name="{setname}" EntityType="Self.{ent}" />')
        ssdl.append(f'    <EntitySet Name="{ent}" EntityType="Self.{ent}" store:Type="Tables" />')
        msl.append(f'    <EntitySetMapping Name="{setname}"><EntityTypeMapping TypeName="{ns}.{ent}"><MappingFragment StoreEntitySet="{ent}">')
        ct=[f'  <EntityType Name="{ent}">',f'    <Key><PropertyRef Name="{key}" /></Key>']
        st=[f'  <EntityType Name="{ent}">',f'    <Key><PropertyRef Name="{key}" /></Key>']
        cols=[]
        for t,p in props:
            bt,nul=norm(t)
            edm,store,sql=TYPES[bt]
            ident=' annotation:StoreGeneratedPattern="Identity"' if p==key else ''
            sident=' StoreGeneratedPattern="Identity"' if p==key else ''
            ct.append(f'    <Property Name="{p}" Type="{edm}" Nullable="{"true" if nul and p!=key else "false"}"{ident} />')
            st.append(f'    <Property Name="{p}" Type="{store}" Nullable="{"true" if nul and p!=key else "false"}"{sident} />')
            msl.append(f'      <ScalarProperty Name="{p}" ColumnName="{p}" />')
            if p==key: cols.append(f'  "{p}" INTEGER PRIMARY KEY AUTOINCREMENT')
            else: cols.append(f'  "{p}" {sql}' + ('' if nul else ' NOT NULL DEFAULT 0'))
        ct.append('  </EntityType>'); st.append('  </EntityType>')
        ctypes+=ct; stypes+=st
        msl.append('    </MappingFragment></EntityTypeMapping></EntitySetMapping>')
        ddl.append(f'CREATE TABLE IF NOT EXISTS "{ent}" (\n'+',\n'.join(cols)+'\n);')
    csdl.append('  </EntityContainer>'); csdl+=ctypes; csdl.append('</Schema>')
    ssdl.append('  </EntityContainer>'); ssdl+=stypes; ssdl.append('</Schema>')
    msl+=['  </EntityContainerMapping>','</Mapping>']
    os.makedirs(ROOT+'/src/Model',exist_ok=True); os.makedirs(ROOT+'/schema',exist_ok=True)
    for ext,lines in (('csdl',csdl),('ssdl',ssdl),('msl',msl)):
        open(ROOT+f'/src/Model/{out}.{ext}','w',encoding='utf-8').write('\n'.join(lines)+'\n')
    return ddl
local=gen('prinovikDBEntities','prinovikDBEntities.Context.cs','prinovikDBModel','prinovikDBModel')
server=gen('drasatro_prinovikDBEntities1','drasatro_prinovikDBEntities1.Context.cs','drasatro_prinovikDBModel','drasatro_prinovikDBModel')
firma=gen('drasatro_FirmaDBEntities','drasatro_FirmaDBEntities.cs','drasatro_FirmaDBModel','drasatro_FirmaDBModel')
# Rows the code expects in a new shop database: the sale counter (Id 0), the sync checkpoints (Id 1)
# from the start, so the first pass moves every row, and the captions of the four price labels (SatisFiyatButon row 1).
SEED='''INSERT INTO "Islem" ("Id", "IslemNo", "islemtarih") VALUES (0, 1, NULL);
INSERT INTO "IslemKontrol" VALUES (1, '2000-01-01 00:00:00', '2000-01-01 00:00:00', '2000-01-01 00:00:00', '2000-01-01 00:00:00', '2000-01-01 00:00:00', '2000-01-01 00:00:00');
INSERT INTO "SatisFiyatButon" ("Id", "Fiyat1", "Fiyat2", "Fiyat3", "Fiyat4") VALUES (1, 'Fiyat 1', 'Fiyat 2', 'Fiyat 3', 'Fiyat 4');
'''
open(ROOT+'/schema/local.sql','w').write('-- SQLite schema of the local shop database (prinovikDBEntities).\n'+'\n'.join(local)+'\n'+SEED)
open(ROOT+'/schema/server.sql','w').write('-- SQLite schema of the shared server database (drasatro_prinovikDBEntities1).\n'+'\n'.join(server)+'\n')
open(ROOT+'/schema/firma.sql','w').write('-- SQLite schema of the firm database (drasatro_FirmaDBEntities).\n'+'\n'.join(firma)+'\n')
